using System.ComponentModel;
using System.Windows.Documents.DocumentStructures;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Сведения о геометрии окон, необходимые для корректной обрезки контура помещения
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class WindowGeometry : ObjectGeometry
    {
        /// <summary>
        /// Public field, so its value is false until something assigns it.
        /// </summary>
        public bool InFloorLevel;

        private void InitializeGeometry()
        {
        }

        private void AnalyzeElevation()
        {
        }

        private void GetWindowDirection()
        {
        }

        public override ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
