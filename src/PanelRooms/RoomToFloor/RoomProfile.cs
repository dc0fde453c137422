using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class RoomProfile
    {
        private RoomData RoomData;
        private DataProvider DataProvider;

        private List<RoomBoundary> BoundarySegments;
        public RoomProfile(RoomData roomData, DataProvider dataProvider)
        {
        }

        /// <summary>
        /// Takes one boundary loop as Room.GetBoundarySegments returns it. BoundarySegments holds
        /// the RoomBoundary entries for these segments.
        /// </summary>
        public void InitializeSegments(IList<BoundarySegment> segments)
        {
        }


        public ProfileGeometryData GetGeometryData()
        {
            return null;
        }
    }
}
