using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class RoomModel
    {
        private RoomData RoomData;

        /// <summary>
        /// Revit can return several boundary loops for one room. Each RoomProfile takes one loop as
        /// its own segment list.
        /// </summary>
        private List<RoomProfile> Profiles;

        public RoomModel(RoomData roomData, DataProvider dataProvider)
        {
        }

        private void InitializeProperties(RoomData roomData, DataProvider dataProvider)
        {
        }

        private void InitializeProfiles(DataProvider dataProvider)
        {
        }

        public ModelGeometryData GetModelGeometry()
        {
            return null;
        }
    }
}
