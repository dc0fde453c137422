namespace RevitTools.PanelManage.ParameterManager
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Grid row header that groups definitions either by a definition group or by a parameter type.
    /// Its check state is derived from the definitions it covers.
    /// </summary>
    public class DefinitionByContainer : INotifyPropertyChanged
    {
        #region Fields

        private DefinitionGroup Group;
        private ForgeTypeId ParameterType;
        private ObservableCollection<DefinitionContainer> _Definitions;
        private FilterByEnum FilterBy;
        private bool _IsChecked = false;
        #endregion

        #region Properties

        public ObservableCollection<DefinitionContainer> Definitions
        {
            get
            {
                return this._Definitions;
            }
            set
            {
                this._Definitions = value;
            }
        }

        /// <summary>
        /// All definitions count in a group row; in a data type row only those whose ParameterType
        /// equals this row's ParameterType count. Under the All name filter the row
        /// is checked only if every counted definition is checked, and under any other name filter
        /// it is checked if any one is. For example, with 3 counted and 2 checked, All gives false
        /// and any other filter gives true.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                if (this.FilterBy == FilterByEnum.ParameterGroup)
                {
                    foreach (DefinitionContainer definition in this.Definitions)
                    {
                        if (GridViewManager.NameFilter == DictNames.NameFilterAll)
                        {
                            if (definition.IsChecked == false)
                                return false;
                        }
                        else
                        {
                            if (definition.IsChecked == true)
                                return true;
                        }
                    }
                }
                else
                {
                    foreach (DefinitionContainer definition in this.Definitions)
                    {
                        if (definition.ParameterType == this.ParameterType)
                        {
                            if (GridViewManager.NameFilter == DictNames.NameFilterAll)
                            {
                                if (definition.IsChecked == false)
                                    return false;
                            }
                            else
                            {
                                if (definition.IsChecked == true)
                                    return true;
                            }
                        }
                    }
                }

                // Reached when no counted definition decided the result, including when none are
                // counted: All gives true, other filters give false.
                if (GridViewManager.NameFilter == DictNames.NameFilterAll)
                    return true;
                else
                    return false;
            }
            // Pushes the value to the same counted definitions the getter reads, so the getter
            // then returns that value.
            set
            {
                this._IsChecked = value;
                this.WalkThroughDefinitions(value);
            }
        }

        /// <summary>
        /// Group name when built from a group, otherwise the parameter type's TypeId.
        /// </summary>
        public string Name
        {
            get
            {
                if (this.Group != null)
                    return this.Group.Name;
                else
                    return this.ParameterType.TypeId;
            }
        }

        #endregion

        #region Constructors

        public DefinitionByContainer(DefinitionGroup group)
        {
            this.Group = group;
            this.FilterBy = FilterByEnum.ParameterGroup;
            GetDefinitions();
        }

        public DefinitionByContainer(ForgeTypeId parameterType)
        {
            this.ParameterType = parameterType;
            this.FilterBy = FilterByEnum.ParameterType;
            GetDefinitions();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts empty; definitions are added afterwards through AddItemToDefinitions.
        /// </summary>
        private void GetDefinitions()
        {
            this._Definitions = new ObservableCollection<DefinitionContainer>();
        }

        public void AddItemToDefinitions(DefinitionContainer definition)
        {
            this.Definitions.Add(definition);
            this.NotifyPropertyChanged();
        }

        private void WalkThroughDefinitions(bool value)
        {
            if (this.FilterBy == FilterByEnum.ParameterGroup)
            {
                foreach (DefinitionContainer definition in this.Definitions)
                {
                    definition.IsChecked = value;
                }
            }
            else
            {
                foreach (DefinitionContainer definition in this.Definitions)
                {
                    if (definition.ParameterType == this.ParameterType)
                        definition.IsChecked = value;
                }
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
