using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Dynamic updater: a modified room gets its area recalculated, and any other modified element
    /// has the work openings touching its host face retiled.
    /// </summary>
    public class RoomAreaUpdater : IUpdater
    {
        private UpdaterId updaterID;

        public RoomAreaUpdater(AddInId id)
        {
            // Revit identifies the updater by this GUID together with the add-in id, so changing
            // it makes a different updater.
            this.updaterID = new UpdaterId(id, new Guid("D7A57718-3F9A-437B-8407-57A83A42B497"));
        }

        public void Execute(UpdaterData data)
        {
            foreach (ElementId elementId in data.GetModifiedElementIds())
            {
                Element element = data.GetDocument().GetElement(elementId);
                Room room = element as Room;
                if (room != null)
                {
                    IList<XYZ> region = RoomDataHandler.ReadRoom(room);
                    // Stored area before recalculation. ReadRoomArea yields 0 when no entity is
                    // found.
                    double storedArea = RoomDataHandler.ReadRoomArea(element);
                    // The active view's level elevation is passed in; a view without a level (a 3D
                    // view, a sheet) passes the room's own level.
                    RoomArea.FoundRoomArea(element.Document.GetElement(RoomDataHandler.ReadModelCurve(element)) as ModelCurve, region, ((element.Document.ActiveView?.GenLevel ?? element.Document.GetElement(element.LevelId)) as Level)?.Elevation ?? 0.0, element.Document, room);
                    // Only a room whose area was calculated has a model line to lose.
                    if (RoomDataHandler.ReadModelCurve(element) != null && element.Document.GetElement(RoomDataHandler.ReadModelCurve(element)) == null)
                    {
                        TaskDialog.Show("Вы удалили модельную линию!", "Восстановите модельную линию или удалите помещение вручную!");
                    }
                    else
                    {
                        double newArea = RoomDataHandler.ReadRoomArea(element);
                        if (storedArea == newArea)
                        {
                            continue;
                        }
                        // A non-positive earlier value means no area had been stored for the room.
                        if (storedArea <= 0.0)
                        {
                            TaskDialog.Show("Area of room was not calculated", "Please calculate, or the value in Area will be wrong!");
                        }
                    }
                }
                else
                {
                    HoleTile holeTile = new HoleTile();
                    Document document = data.GetDocument();
                    // The element's level names its plan in a "План" element-id parameter (without
                    // it no openings are found). Only openings
                    // with at least one of their four corners on the host face are kept.
                    foreach (KeyValuePair<ElementId, FoundHole> item in (from i in WorkPlaneHoleArea.FoundWorkPlaneHoleArea(element.Document.GetElement(data.GetDocument().GetElement(elementId).LevelId)?.LookupParameter("План")?.AsElementId(), data.GetDocument())
                                                                         where RoomAreaUpdater.LiesOnHostFace(data.GetDocument().GetElement(elementId), i.Value.Point1) || RoomAreaUpdater.LiesOnHostFace(data.GetDocument().GetElement(elementId), i.Value.Point2) || RoomAreaUpdater.LiesOnHostFace(data.GetDocument().GetElement(elementId), i.Value.Point3) || RoomAreaUpdater.LiesOnHostFace(data.GetDocument().GetElement(elementId), i.Value.Point4)
                                                                         select i).ToDictionary((KeyValuePair<ElementId, FoundHole> i) => i.Key, (KeyValuePair<ElementId, FoundHole> i) => i.Value))
                    {
                        // Parent area is read before and after TileArea to detect whether retiling
                        // changed it.
                        double parentAreaBefore = WorkPlaneHoleArea.ReadHoleArea(document.GetElement(item.Key).LookupParameter("Рабочие отверстия_Площадь Родителя"));
                        holeTile.TileArea(document.GetElement(item.Key).LookupParameter("Рабочие отверстия_Площадь Родителя"), item.Key, item.Value.Area, document);
                        double parentAreaAfter = WorkPlaneHoleArea.ReadHoleArea(document.GetElement(item.Key).LookupParameter("Рабочие отверстия_Площадь Родителя"));
                        if (parentAreaBefore == parentAreaAfter)
                        {
                            continue;
                        }
                        if (parentAreaBefore <= 0.0)
                        {
                            TaskDialog.Show("Area of hole was not calculated", "Please calculate, or the value of base area in parameter will be wrong!");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for a hosted family instance whose host face resolves to a Face and onto which
        /// the point projects within 1e-6 feet.
        /// </summary>
        private static bool LiesOnHostFace(Element element, XYZ point)
        {
            FamilyInstance instance = element as FamilyInstance;
            if (instance == null || instance.HostFace == null || instance.Host == null || point == null)
            {
                return false;
            }
            Face face = instance.Host.GetGeometryObjectFromReference(instance.HostFace) as Face;
            if (face == null)
            {
                return false;
            }
            IntersectionResult projection = face.Project(point);
            return projection != null && projection.Distance < 1E-06;
        }

        /// <summary>
        /// Registers the updater once per session, triggered by changes of rooms and of family
        /// instances (the openings and their hosts).
        /// </summary>
        public static void Register(AddInId addInId)
        {
            RoomAreaUpdater updater = new RoomAreaUpdater(addInId);
            if (UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId()))
            {
                return;
            }

            UpdaterRegistry.RegisterUpdater(updater);
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), new ElementCategoryFilter(BuiltInCategory.OST_Rooms), Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), new ElementClassFilter(typeof(FamilyInstance)), Element.GetChangeTypeAny());
        }

        public string GetAdditionalInformation()
        {
            return "Area will be recalculated";
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.FloorsRoofsStructuralWalls;
        }

        public UpdaterId GetUpdaterId()
        {
            return this.updaterID;
        }

        public string GetUpdaterName()
        {
            return "Room";
        }
    }
}
