using Autodesk.Revit.DB;

namespace RevitTools.PanelFloors.RoomToFloor
{
    /// <summary>
    /// Wraps a family instance with a Reverse flag; the command creates these only with Reverse
    /// false.
    /// </summary>
    public class FamilyInstances
    {
        public FamilyInstance FamilyInstance { get; set; }

        public bool Reverse { get; set; }
    }
}
