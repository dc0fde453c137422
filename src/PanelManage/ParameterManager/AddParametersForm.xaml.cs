using System;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Markup;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelManage.ParameterManager
{
	[LicenseProvider(typeof(AppLicenseProvider))]
    public partial class AddParametersForm : Window, IComponentConnector
    {
        private int ProgressBarUpdateValue;
        /// <summary>
        /// Same instance the window uses as DataContext; assigning a new object here does not
        /// rebind the controls.
        /// </summary>
        public VM_AddParameters VM_AddParameters;

		[MethodImpl(MethodImplOptions.NoInlining)]
        static AddParametersForm()
        {
			// Validate throws LicenseException when no license is granted. Thrown from a static
			// constructor, it surfaces as TypeInitializationException and the form type stays
			// unusable for the rest of the AppDomain.
			LicenseManager.Validate(typeof(AddParametersForm));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public AddParametersForm()
        {
            this.InitializeComponent();
            // Creating the view model runs its own static license check, so construction can still
            // fail here after the form's check passed.
            this.VM_AddParameters = new VM_AddParameters();
            // Bindings such as SharedParametersFile and DefinitionsBy resolve against this object.
            // WPF re-evaluates them when DataContext changes, so setting it after
            // InitializeComponent is fine.
            this.DataContext = this.VM_AddParameters;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOwnerWindow(Window owner)
        {
            this.Owner = owner;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Setup()
        {
            this.SetLocalization();
            this.rbGroupAssociation.IsChecked = this.VM_AddParameters.FilterBy == FilterByEnum.ParameterGroup;
            this.rbDataType.IsChecked = this.VM_AddParameters.FilterBy == FilterByEnum.ParameterType;
            this.rbInstance.IsChecked = this.VM_AddParameters.BindingOption == BindingOptionEnum.Instance;
            this.rbType.IsChecked = this.VM_AddParameters.BindingOption == BindingOptionEnum.Type;
            this.ResetProgressBar();
            this.RefreshTreeViewItems();
            this.RefreshListViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLocalization()
        {
            this.Title = Localization.AddParametersFormTitle;
            this.tbSharedParametersFile.Text = Localization.TbSharedParametersFileText;
            this.btnSearch.Content = Localization.BtnSearch;
            this.gbSharedParameters.Header = Localization.GbSharedParametersHeader;
            this.rbGroupAssociation.Content = Localization.RbByGroupAssociationContent;
            this.rbDataType.Content = Localization.RbByDataTypeContent;
            this.tbFilterText.Text = Localization.TbFilterText;
            this.btnCheckAllGroups.Content = Localization.BtnCheckAll;
            this.btnUncheckAllGroups.Content = Localization.BtnUncheckAll;
            this.gbParameterData.Header = Localization.GbParameterDataHeader;
            this.tbAddSharedParametersAs.Text = Localization.TbAddSharedParametersAsText;
            this.rbType.Content = Localization.RbTypeContent;
            this.rbInstance.Content = Localization.RbInstanceContent;
            this.tbBuiltInParameterGroup.Text = Localization.TbBuiltInParameterGroupText;
            this.cbAllowVaryBetweenGroups.Content = Localization.CbAllowVaryBetweenGroups;
            this.gbCategories.Header = Localization.GbCategoriesHeader;
            this.btnCheckAllCategories.Content = Localization.BtnCheckAll;
            this.btnUncheckAllCategories.Content = Localization.BtnUncheckAll;
            this.btnConfirm.Content = Localization.BtnConfirm;
            this.btnClose.Content = Localization.BtnClose;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog { Title = Localization.FileDialogFormTitle, Filter = "*.txt|*.txt" };
            if (dialog.ShowDialog(this) != true)
                return;
            this.VM_AddParameters.SharedParametersFile = dialog.FileName;
            this.RefreshTreeViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.VM_AddParameters.BindingOption = this.rbType.IsChecked == true ? BindingOptionEnum.Type : BindingOptionEnum.Instance;
            this.RunAddParameters();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void rbFilterBy_Checked(object sender, RoutedEventArgs e)
		{
			this.VM_AddParameters.FilterBy = this.rbDataType.IsChecked == true ? FilterByEnum.ParameterType : FilterByEnum.ParameterGroup;
			this.RefreshTreeViewItems();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCheckAllGroups_Click(object sender, RoutedEventArgs e)
        {
            this.VM_AddParameters.CheckAllGroups(true);
            this.RefreshTreeViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnUncheckAllGroups_Click(object sender, RoutedEventArgs e)
        {
            this.VM_AddParameters.CheckAllGroups(false);
            this.RefreshTreeViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCheckAllCategories_Click(object sender, RoutedEventArgs e)
        {
            this.VM_AddParameters.CheckAllCategories(true);
            this.RefreshListViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnUncheckAllCategories_Click(object sender, RoutedEventArgs e)
        {
            this.VM_AddParameters.CheckAllCategories(false);
            this.RefreshListViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetProgressBar()
        {
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            this.progressBar.Value = 0;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateProgressBar()
        {
            this.progressBar.Value = Math.Min(this.progressBar.Maximum, this.progressBar.Value + this.ProgressBarUpdateValue);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateProgress()
        {
            this.progressBar.Value = this.progressBar.Maximum;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProgressBarUpdateValue(int value)
        {
            this.ProgressBarUpdateValue = value;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshListViewItems()
        {
            this.lvCategories.ItemsSource = null;
            this.lvCategories.ItemsSource = this.VM_AddParameters.Categories;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshTreeViewItems()
        {
            this.tvGroups.ItemsSource = null;
            this.tvGroups.ItemsSource = this.VM_AddParameters.DefinitionsBy;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunAddParameters()
        {
            ProcessProperties processProperties = this.VM_AddParameters.GetProcessProperties();
            if (processProperties == null)
            {
                TaskDialog.Show(Localization.ErrorDialogTitle, Localization.NoCategorySelected);
                return;
            }
            this.ResetProgressBar();
            this.SetProgressBarUpdateValue(100 / Math.Max(1, processProperties.DefinitionsCount));
            foreach (DefinitionContainer definition in processProperties.Definitions)
            {
                Utils.CreateProjectParameter(definition.Definition as ExternalDefinition, processProperties.Categories, processProperties.Group,
                    processProperties.BindingOption, processProperties.AllowVaryBetweenGroups);
                this.UpdateProgressBar();
            }
            this.UpdateProgress();
            this.DialogResult = true;
        }
    }
}
