using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Four corner points, start distance and area found for one work opening element.
    /// </summary>
    public class FoundHole
    {
        public FoundHole(ElementId id)
        {
            this.HoleElementID = id;
        }

        public ElementId HoleElementID { get; private set; }

        public XYZ Point1 { get; set; }

        public XYZ Point2 { get; set; }

        public XYZ Point3 { get; set; }

        public XYZ Point4 { get; set; }

        public double DistanceStart { get; set; }

        public double Area { get; set; }
    }
}
