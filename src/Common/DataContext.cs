using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RevitTools.Common
{
    /// <summary>
    /// Base of the view models and data bound to windows: tells the bindings when a property
    /// changed.
    /// </summary>
    public class DataContext : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void OnPropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }
    }
}
