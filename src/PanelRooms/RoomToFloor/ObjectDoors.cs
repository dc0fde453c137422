using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Door entry for a room boundary, backed by DoorsGeometry with a matching GetBoundary
    /// signature.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ObjectDoors : InsertedObject
    {
        private DoorsGeometry Geometry;

        private void InitializeProperties()
        {
        }

        public override ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
