using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.ComponentModel;

namespace RevitTools.PanelFloors.RoomToFloor
{
    /// <summary>
    /// Row model for one room. Only IsChecked, isVisible and IsCheckedDoors raise change
    /// notifications, so the form calls Items.Refresh after changing other properties.
    /// </summary>
    public class ListOfAll : INotifyPropertyChanged
    {
        private bool _IsChecked;

        private string _floortype;

        private double _Offset;

        private bool _IsCheckedDoors;
        private bool _Visible;

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                // Notifies only on a real change, so setting the same value from code fires
                // nothing.
                if (_IsChecked != value)
                {
                    _IsChecked = value;
                    NotifyPropertyChanged("IsChecked");
                }

                
            }
        }
        public bool isVisible

        {
            get { return _Visible; }
            set
            {
                if (_Visible != value)
                {
                    _Visible = value;
                    NotifyPropertyChanged("isVisible");
                }


            }
        }

        public bool IsCheckedDoors
        {
            get { return _IsCheckedDoors; }
            set
            {
                // Unlike the other two flags, this notifies even when the value is unchanged.
                _IsCheckedDoors = value;
                NotifyPropertyChanged("IsCheckedDoors");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string Name { get; set; }

        public Level Level { get; set; }

        public string LevelName { get; set; }

        public string FloorType { get; set; }

        public List<string> FloorFamilyInside { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// The command adds height values to this and also sets it after binding; the row shows the
        /// new value only after a refresh.
        /// </summary>
        public double Offset { get; set; }
    }
}
