using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Ixsato.RevitTools.WPF;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Rooms offered for floor creation. Filter takes a level and a text in one call, and each
    /// private FilterBy overload handles one of those two criteria.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class RoomCollection
    {
        public DataProvider DataProvider;

        public List<RoomInstance> Rooms { get; set; }
        public bool AnySelectedRooms => true;

        public RoomCollection(DataProvider dataProvider)
        {
        }

        private void InitializeProperties(DataProvider dataProvider)
        {
        }

        private void InitializeRooms()
        {
        }

        private void FilterBy(LevelContainer level)
        {
        }

        private void FilterBy(string text)
        {
        }

        private List<RoomInstance> GetCheckedRooms()
        {
            return null;
        }

        public void SelectRoom(int idRoom)
        {
        }

        public void CheckRooms(bool isChecked)
        {
        }

        public void ShowOnlySelected()
        {
        }

        public void ShowAll()
        {
        }

        public void Filter(LevelContainer level, string text)
        {
        }

        public bool CreateFloors(ControlsManager controls)
        {
            return true;
        }

        public void CleanResults()
        {
        }
    }
}
