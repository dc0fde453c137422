using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Read-only pair of an opening element id and its start point.
    /// </summary>
    public class OpenStartPoint
    {
        public OpenStartPoint(ElementId id, XYZ point)
        {
            this.HoleElementID = id;
            this.StartPoint = point;
        }

        public ElementId HoleElementID { get; private set; }

        public XYZ StartPoint { get; private set; }
    }
}
