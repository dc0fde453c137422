using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// Builds one container per room of the elements and makes the run's document and target
    /// parameters known to the room classes.
    /// </summary>
    public static class RoomContainerTools
    {
        public static List<RoomContainer> CreateContainers(MemoryCube memory, List<Element> elements)
        {
            new RoomFinishesCommandWPF(memory.ActiveDocument);
            return elements.OfType<Room>().Select(room => new RoomContainer(room)).ToList();
        }

        /// <summary>
        /// Writes the checked finishes of every room, from the item, in one transaction. The rays
        /// are cast in a 3D view of the run, which shows every category and is deleted at the end.
        /// </summary>
        public static void SetValues(MemoryCube memory, List<RoomContainer> rooms)
        {
            Service.Properties.View3D = new View3DContainer(memory.ActiveDocument);
            using (var transaction = new Transaction(memory.ActiveDocument, "Room finishes"))
            {
                transaction.Start();
                foreach (var room in rooms)
                {
                    try
                    {
                        if (memory.WallsChecked) room.SetWallValues(memory.SeparatorValue, memory.SelectedItem);
                        if (memory.FloorsChecked) room.SetFloorValues(memory.SeparatorValue, memory.SelectedItem);
                        if (memory.CeilingsChecked) room.SetCeilingValues(memory.SeparatorValue, memory.SelectedItem);
                    }
                    catch (Exception ex)
                    {
                        memory.Debug.AddLog(ex);
                    }
                }
                Service.Properties.View3D.RemoveView3D();
                Service.Properties.View3D = null;
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// The run's document and the room parameters the finishes are written into: the rooms' own
    /// wall, floor and ceiling finish parameters.
    /// </summary>
    public class RoomFinishesCommandWPF
    {
        public static RoomFinishesCommandWPF Instance;

        public Document Document;
        public string ParameterWallDescription = LabelUtils.GetLabelFor(BuiltInParameter.ROOM_FINISH_WALL);
        public string ParameterFloorDescription = LabelUtils.GetLabelFor(BuiltInParameter.ROOM_FINISH_FLOOR);
        public string ParameterCeilingDescription = LabelUtils.GetLabelFor(BuiltInParameter.ROOM_FINISH_CEILING);

        public RoomFinishesCommandWPF(Document document)
        {
            Document = document;
            Instance = this;
        }
    }

    public static class ModelFunctions
    {
        /// <summary>
        /// The run's 3D view; outside a run, the document's first fitting 3D view.
        /// </summary>
        public static View3D GetView3D(Document document) => Service.Properties?.View3D?.View3D ?? document.GetView3D();
    }

    /// <summary>
    /// A wall's location line.
    /// </summary>
    public class LogicalWall
    {
        public Curve LocationCurve;

        public LogicalWall(Wall wall)
        {
            LocationCurve = ((LocationCurve)wall.Location).Curve;
        }
    }

    /// <summary>
    /// Shows or hides the linked models in a view. It fails on a view whose template controls the
    /// view's categories, and then hands back that template.
    /// </summary>
    public class RevitLinkOverrideCmd : IDisposable
    {
        public bool RevitLinkOverrideView(Document document, View3D view, bool showLinks, out ElementId viewTemplateId)
        {
            viewTemplateId = view.ViewTemplateId;
            if (viewTemplateId != ElementId.InvalidElementId)
                return false;
            view.SetCategoryHidden(new ElementId(BuiltInCategory.OST_RvtLinks), !showLinks);
            return true;
        }

        public void Dispose()
        {
        }
    }

    public static class Case
    {
        public static CaseChain Create<T>(Tuple<bool, Action> first) => new CaseChain().Case(first);
    }

    /// <summary>
    /// A chain of conditions with actions: End runs the action of the first condition that holds.
    /// </summary>
    public class CaseChain
    {
        readonly List<Tuple<bool, Action>> Cases = new List<Tuple<bool, Action>>();

        public CaseChain Case(Tuple<bool, Action> next)
        {
            Cases.Add(next);
            return this;
        }

        public void End() => Cases.FirstOrDefault(c => c.Item1)?.Item2();
    }
}
