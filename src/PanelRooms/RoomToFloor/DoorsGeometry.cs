using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Сведения о геометрии дверей(окон), необходимые для корректной обрезки контура помещения
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class DoorsGeometry : ObjectGeometry
    {
        /// <summary>
        /// Swing arc of the door. ArcContainer also gives the opening direction for a given room.
        /// </summary>
        private ArcContainer Arc;
        private DoorType DoorType;

        public bool OpenIntoRoom => true;
        private void InitializeGeometry()
        {
        }

        private void GetArc()
        {
        }

        private void GetDoorsDirection()
        {
        }

        public override ObjectBoundary GetBoundary(Curve segmentCurve, double wallWidth)
        {
            return null;
        }
    }
}
