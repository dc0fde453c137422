using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Input for RoomBoundary's constructor. IncludeInserts is false unless set.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class BoundaryPackage
    {
        public BoundarySegment BoundarySegment;
        public Room Room;
        public bool IncludeInserts ;
    }
}
