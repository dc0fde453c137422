using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Base for ObjectDoors, ObjectWindow and ObjectCurtain, each of which overrides GetBoundary
    /// with its own geometry type.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class InsertedObject
    {
        protected DataPackage Data;

        public InsertedObject(DataPackage data)
        {
        }

        private void InitializeProperties(DataPackage data)
        {
        }

        public virtual ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
