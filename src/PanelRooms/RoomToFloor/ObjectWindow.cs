using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Window entry for a room boundary, backed by WindowGeometry with a matching GetBoundary
    /// signature.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ObjectWindow : InsertedObject
    {
        private WindowGeometry Geometry;

        private void InitializeProperties()
        {
        }

        public override ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
