using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RevitTools.Common.ExtensionMethods;
using RevitTools.Services;

namespace RevitTools.PanelManage.ParameterManager
{
	/// <summary>
	/// View model behind AddParametersForm; its static constructor checks the license before any
	/// instance exists.
	/// </summary>
	[LicenseProvider(typeof(AppLicenseProvider))]
    public class VM_AddParameters : INotifyPropertyChanged
    {
        private string _SharedParametersFile;
        private string _FilterString;
        private ObservableCollection<DefinitionByContainer> _Definitions;
        private ObservableCollection<CategoryContainer> _Categories;
        private FilterByEnum _FilterBy;
        private BindingOptionEnum _BindingOption;
        private BuiltInParameterGroup _SelectedBuiltInParameterGroup;
        private string _SelectedBuiltInParameterGroupDisplay;
        private bool _AllowVaryBetweenGroups;

        /// <summary>
        /// Shown in a read-only TextBox, so only code sets it, and the view sees a change only if
        /// the setter raises PropertyChanged.
        /// </summary>
        public string SharedParametersFile
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._SharedParametersFile;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._SharedParametersFile = value;
                SharedParameterServices.Instance.Application.SharedParametersFilename = value;
                this.GetDefinitionsBy();
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Bound with UpdateSourceTrigger=PropertyChanged, so this setter runs on every keystroke
        /// in the filter box.
        /// </summary>
        public string FilterString
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._FilterString;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._FilterString = value;
                this.FilterByString(value);
                this.NotifyPropertyChanged();
            }
        }

        public ObservableCollection<CategoryContainer> Categories
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Categories;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._Categories = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// ItemsSource of the TreeView. Replacing the whole collection needs PropertyChanged for
        /// the tree to pick it up, while adds and removes inside it show on their own.
        /// </summary>
        public ObservableCollection<DefinitionByContainer> DefinitionsBy
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Definitions;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._Definitions = value;
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Bound to the ComboBox SelectedItem; a value not found in BuiltInParameterGroups leaves
        /// the combo showing no selection.
        /// </summary>
        public string SelectedBuiltInParameterGroupDisplay
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._SelectedBuiltInParameterGroup.GetName();
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this.SelectedBuiltInParameterGroup = Utils.ConvertStringToParameterGroup(value);
            }
        }

        public BuiltInParameterGroup SelectedBuiltInParameterGroup
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._SelectedBuiltInParameterGroup;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._SelectedBuiltInParameterGroup = value;
                this.NotifyPropertyChanged();
            }
        }

        public FilterByEnum FilterBy
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._FilterBy;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._FilterBy = value;
                this.GetDefinitionsBy();
            }
        }

        public BindingOptionEnum BindingOption
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._BindingOption;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._BindingOption = value;
            }
        }

        /// <summary>
        /// Items of the group ComboBox. A List&lt;string&gt; raises no change notifications, so
        /// edits to its contents stay invisible until PropertyChanged is raised for this property.
        /// </summary>
        public List<string> BuiltInParameterGroups
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Enum.GetValues(typeof(BuiltInParameterGroup)).Cast<BuiltInParameterGroup>().Where(group => group != BuiltInParameterGroup.INVALID).Select(group => group.GetName()).ToList();
            }
        }

        public bool AllowVaryBetweenGroups
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._AllowVaryBetweenGroups;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
                this._AllowVaryBetweenGroups = value;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        static VM_AddParameters()
        {
			// Validate throws LicenseException without a license, which also stops both forms,
			// since each creates this type in its constructor.
			LicenseManager.Validate(typeof(VM_AddParameters));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public VM_AddParameters()
        {
            this.InitializeProperties();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties()
        {
            this._SharedParametersFile = SharedParameterServices.Instance.Application.SharedParametersFilename;
            this._FilterBy = FilterByEnum.ParameterGroup;
            this._BindingOption = BindingOptionEnum.Instance;
            this._SelectedBuiltInParameterGroup = BuiltInParameterGroup.PG_DATA;
            this._FilterString = "";
            this.GetCategories();
            this.GetDefinitionsBy();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetDefinitionsBy()
        {
            this._Definitions = new ObservableCollection<DefinitionByContainer>();
            DefinitionFile sharedParamsFile = SharedParameterServices.Instance.Application.OpenSharedParameterFile();
            if (sharedParamsFile != null)
            {
                if (this.FilterBy == FilterByEnum.ParameterType)
                    this.GetDefinitionsByDataType(sharedParamsFile);
                else
                    this.GetDefinitionsByGroups(sharedParamsFile);
            }
            this.NotifyPropertyChanged(nameof(DefinitionsBy));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetDefinitionsByGroups(DefinitionFile sharedParamsFile)
        {
            foreach (DefinitionGroup group in sharedParamsFile.Groups)
            {
                DefinitionByContainer container = new DefinitionByContainer(group);
                foreach (Definition definition in group.Definitions)
                    container.AddItemToDefinitions(new DefinitionContainer(definition));
                this._Definitions.Add(container);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetDefinitionsByDataType(DefinitionFile sharedParamsFile)
        {
            foreach (var definitions in sharedParamsFile.Groups.SelectMany(group => group.Definitions).GroupBy(definition => definition.GetDataType()))
            {
                DefinitionByContainer container = new DefinitionByContainer(definitions.Key);
                foreach (Definition definition in definitions)
                    container.AddItemToDefinitions(new DefinitionContainer(definition));
                this._Definitions.Add(container);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetCategories()
        {
            this._Categories = new ObservableCollection<CategoryContainer>(SharedParameterServices.Instance.Document.Settings.Categories.Cast<Category>()
                .Where(category => category.AllowsBoundParameters).Select(category => new CategoryContainer(category)).OrderBy(category => category.Name));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<DefinitionContainer> GetSelectedDefinitions()
        {
            return this._Definitions.SelectMany(group => group.Definitions).Where(definition => definition.IsChecked)
                .GroupBy(definition => definition.Name).Select(definitions => definitions.First()).ToList();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CategorySet GetSelectedCategories()
        {
            CategorySet categories = SharedParameterServices.Instance.Application.Create.NewCategorySet();
            foreach (CategoryContainer category in this._Categories.Where(category => category.IsChecked))
                categories.Insert(category.Category);
            return categories;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAllGroups(bool value)
        {
            foreach (DefinitionByContainer group in this._Definitions)
                group.IsChecked = value;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAllCategories(bool value)
        {
            foreach (CategoryContainer category in this._Categories)
                category.IsChecked = value;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddParametersButtonControl()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAnyDefinitionChecked()
        {
            return this._Definitions.Any(group => group.Definitions.Any(definition => definition.IsChecked));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAnyCategoryChecked()
        {
            return this._Categories.Any(category => category.IsChecked);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FilterByString(string text)
        {
            foreach (DefinitionContainer definition in this._Definitions.SelectMany(group => group.Definitions))
                definition.IsVisible = string.IsNullOrEmpty(text) || definition.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessProperties GetProcessProperties()
        {
            // Nothing to add unless a definition and a category are ticked.
            if (!this.IsAnyDefinitionChecked() || !this.IsAnyCategoryChecked())
                return null;
            List<DefinitionContainer> definitions = this.GetSelectedDefinitions();
            return new ProcessProperties
            {
                Definitions = definitions,
                Categories = this.GetSelectedCategories(),
                BindingOption = this.BindingOption,
                Group = this.SelectedBuiltInParameterGroup,
                AllowVaryBetweenGroups = this.AllowVaryBetweenGroups,
                DefinitionsCount = definitions.Count
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no argument, CallerMemberName supplies the calling property's name. Passing an
		/// empty string or null explicitly tells WPF that every property changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
