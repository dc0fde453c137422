using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Сведения о геометрии элемента витража, необходимые для корректной обрезки контура помещения
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class CurtainGeometry : ObjectGeometry
    {
        /// <summary>
        /// Curtain walls are Wall elements in the Revit API, so the glazed element is held as a
        /// Wall.
        /// </summary>
        private Wall Curtain;
        private CurveData Curve;

        private void InitializeProperties()
        {
        }

        private void InitializeGeometry()
        {
        }

        public override ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
