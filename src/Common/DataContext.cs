using System.Collections.Generic;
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

        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// The value stored under the name; null while none is stored.
        /// </summary>
        public dynamic GetValue(string name)
        {
            return values.TryGetValue(name, out object value) ? value : null;
        }

        public void SetValue(string name, object value)
        {
            values[name] = value;
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            NotifyPropertyChanged(propertyName);
        }

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Values the view models share: the number of views the last view list held.
        /// </summary>
        public static class Companion
        {
            public static int ViewCount;
        }
    }
}
