using static RevitTools.PanelOpenings.Api.RevitApi;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// The grid's Ucpavky column binds through x:Static to UN, which is read when the grid's XAML
    /// loads, so assign UN before then.
    /// </summary>
    public class UcpavkaNames : ObservableCollection<UcpavkaName >
    {
        public static UcpavkaNames UN;
    }
    public class UcpavkaName : INotifyPropertyChanged
        {
        private string _Name;
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.NotifyPropertyChanged();
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the Name setter raises "Name".
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
