using Autodesk.Revit.DB;

namespace RevitTools.PanelFloors.RoomToFloor
{
    public class Levels
    {
        /// <summary>
        /// Pairs a Revit Level with a separate Name string.
        /// </summary>
        public Level level { get; set; }
        public string Name { get; set; }
    }
}
