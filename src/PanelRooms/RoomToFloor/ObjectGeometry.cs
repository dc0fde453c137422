using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Shared base for door, window and curtain geometry. Location, Direction and Width are
    /// protected so that subclasses can fill and read them.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ObjectGeometry
    {
        protected DataPackage Data;

        protected XYZ Location;
        protected XYZ Direction;

        protected double Width;

        public ObjectGeometry(DataPackage data)
        {
        }

        private void InitializeProperties(DataPackage data)
        {
        }

        private XYZ GetIntersection(Curve wallCurve, Curve testCurve)
        {
            return null;
        }

        protected void GetWidth()
        {
        }

        protected XYZ GetPointOnCurve(Curve wallCurve)
        {
            return null;
        }

        protected ObjectBoundary GetObjectBoundary(Curve segmentCurve)
        {
            return null;
        }

        public virtual ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
