using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelRooms.CenterRooms
{
    /// <summary>
    /// All state is held in static fields, so it is shared between runs of the command.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;

        /// <summary>
        /// The steps run in a fixed order: properties first, then room centres, then tags.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            MoveRoomsCenter();
            MoveRoomsTagCenter();
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }

        /// <summary>
        /// Moves each placed room's point to the centroid of its outer boundary. A room whose
        /// centroid lies outside it (an L-shaped room, say) keeps its point.
        /// </summary>
        private static void MoveRoomsCenter()
        {
            using (Transaction transaction = new Transaction(Document, "Center rooms"))
            {
                transaction.Start();
                foreach (Room room in new FilteredElementCollector(Document).OfClass(typeof(SpatialElement)).OfType<Room>())
                {
                    LocationPoint location = room.Location as LocationPoint;
                    XYZ centre = GetCentre(room);
                    if (location != null && centre != null && room.IsPointInRoom(centre))
                    {
                        location.Move(centre - location.Point);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Moves each room tag onto its room's point.
        /// </summary>
        private static void MoveRoomsTagCenter()
        {
            using (Transaction transaction = new Transaction(Document, "Center room tags"))
            {
                transaction.Start();
                foreach (RoomTag tag in new FilteredElementCollector(Document).OfClass(typeof(RoomTag)).Cast<RoomTag>())
                {
                    LocationPoint tagLocation = tag.Location as LocationPoint;
                    LocationPoint roomLocation = tag.Room?.Location as LocationPoint;
                    if (tagLocation != null && roomLocation != null)
                    {
                        tagLocation.Move(new XYZ(roomLocation.Point.X - tagLocation.Point.X, roomLocation.Point.Y - tagLocation.Point.Y, 0));
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// The area centroid of the room's outer boundary polygon at the height of the room's
        /// point; null for an unplaced or unbounded room.
        /// </summary>
        private static XYZ GetCentre(Room room)
        {
            IList<IList<BoundarySegment>> loops = room.GetBoundarySegments(new SpatialElementBoundaryOptions());
            if (loops == null || loops.Count == 0 || !(room.Location is LocationPoint location))
                return null;

            List<XYZ> points = loops[0].Select(s => s.GetCurve().GetEndPoint(0)).ToList();
            double area = 0, x = 0, y = 0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ a = points[i];
                XYZ b = points[(i + 1) % points.Count];
                double cross = a.X * b.Y - b.X * a.Y;
                area += cross;
                x += (a.X + b.X) * cross;
                y += (a.Y + b.Y) * cross;
            }
            if (area == 0)
                return null;
            return new XYZ(x / (3 * area), y / (3 * area), location.Point.Z);
        }

    }
}
