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

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void OnPropertyChanged([CallerMemberName] string propertyName = null) => NotifyPropertyChanged(propertyName);

        /// <summary>
        /// Stores the value and tells the bindings, when it differs from the field's.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// The value stored under the calling property's name; the type's default while none is.
        /// </summary>
        protected T Get<T>([CallerMemberName] string propertyName = null)
        {
            return values.TryGetValue(propertyName, out object value) && value is T typed ? typed : default;
        }

        /// <summary>
        /// Stores the value under the calling property's name and tells the bindings.
        /// </summary>
        protected void Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            values[propertyName] = value;
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// The error messages of the properties, by property name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, string> Errors { get; } = new Dictionary<string, string>();
        public bool HasError => Errors.Count > 0;
        public bool CanConfirm => !HasError;

        public void ClearError(string propertyName)
        {
            if (Errors.Remove(propertyName))
                NotifyPropertyChanged(nameof(HasError));
        }

        /// <summary>
        /// Tells the bindings that every property may have changed.
        /// </summary>
        public void UpdateVisual()
        {
            NotifyPropertyChanged(string.Empty);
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
