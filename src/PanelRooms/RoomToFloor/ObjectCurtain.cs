using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Curtain entry for a room boundary. Its CurtainGeometry overrides GetBoundary with the same
    /// signature.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ObjectCurtain : InsertedObject
    {
        private CurtainGeometry Geometry;

        private void InitializeProperties()
        {
        }

        public override ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
