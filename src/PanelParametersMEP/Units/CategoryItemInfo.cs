using System;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelParametersMEP.Units
{
    /// <summary>
    /// One tickable category row on a dialog tab. When the row is ticked, RunMainProcess passes its
    /// Unit to CheckParameter as a parameter name.
    /// </summary>
    [Serializable]
    public class CategoryItemInfo
        : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults for the parameterless constructor: empty names, INVALID category, no connector
        /// profile, and the row ticked.
        /// </summary>
        private string _ContainerName = "";
        private string _Name = "";
        private BuiltInCategory _Category = BuiltInCategory.INVALID;
        /// <summary>
        /// Stays Invalid for rows built with the five-argument constructor, which takes no profile
        /// type.
        /// </summary>
        private ConnectorProfileType _ExtraType = ConnectorProfileType.Invalid;
        /// <summary>
        /// Rows start ticked unless a constructor passes false.
        /// </summary>
        private bool _IsChecked = true;
        /// <summary>
        /// Unit and Group have no default and stay null unless set. Only the seven-argument
        /// constructor sets Group.
        /// </summary>
        private string _Unit;
        private string _Group;
        
        public string ContainerName
        {
            get { return _ContainerName; }
            set { _ContainerName = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public BuiltInCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        public ConnectorProfileType ExtraType
        {
            get { return _ExtraType; }
            set { _ExtraType = value; }
        }
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; }
        }
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }
        public string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        public CategoryItemInfo() { }
        public CategoryItemInfo(string containerName, string name, BuiltInCategory category, bool isChecked, string unit)
        {
            ContainerName = containerName;
            Name = name;
            Category = category;
            IsChecked = isChecked;
            Unit = unit;
        }
        public CategoryItemInfo(string containerName, string name, BuiltInCategory category, ConnectorProfileType extraType, bool isChecked, string unit)
        {
            ContainerName = containerName;
            Name = name;
            Category = category;
            ExtraType = extraType;
            IsChecked = isChecked;
            Unit = unit;
        }
        public CategoryItemInfo(string containerName, string name, BuiltInCategory category, ConnectorProfileType extraType, bool isChecked, string unit, string group)
        {
            ContainerName = containerName;
            Name = name;
            Category = category;
            ExtraType = extraType;
            IsChecked = isChecked;
            Unit = unit;
            Group = group;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
