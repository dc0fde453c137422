using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows.Markup;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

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
                return null;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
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
                return null;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public ObservableCollection<CategoryContainer> Categories
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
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
                return null;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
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
                return null;
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public BuiltInParameterGroup SelectedBuiltInParameterGroup
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(BuiltInParameterGroup);
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public FilterByEnum FilterBy
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(FilterByEnum);
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public BindingOptionEnum BindingOption
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(BindingOptionEnum);
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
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
                return null;
            }
        }

        public bool AllowVaryBetweenGroups
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(bool);
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
            {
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
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetDefinitionsBy()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetDefinitionsByGroups(DefinitionFile sharedParamsFile)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetDefinitionsByDataType(DefinitionFile sharedParamsFile)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetCategories()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<DefinitionContainer> GetSelectedDefinitions()
        {
            return null;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CategorySet GetSelectedCategories()
        {
            return null;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAllGroups(bool value)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CheckAllCategories(bool value)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddParametersButtonControl()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAnyDefinitionChecked()
        {
            return default(bool);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAnyCategoryChecked()
        {
            return default(bool);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FilterByString(string text)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessProperties GetProcessProperties()
        {
            return null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no argument, CallerMemberName supplies the calling property's name. Passing an
		/// empty string or null explicitly tells WPF that every property changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
        }
    }
}
