using Autodesk.Revit.DB;

namespace RevitTools.PanelFloors.RoomToFloor
{
    /// <summary>
    /// Pairs a Revit floor type with the name shown for it.
    /// </summary>
    public class FloorFamily
    {
        public FloorType floorFamily { get; set; }

        public string Name { get; set; }
    }
}
