using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.ComponentModel;
using System.Windows.Markup;
using System.Runtime.CompilerServices;
using RevitTools.Services;

namespace RevitTools.PanelManage.ParameterManager
{
	[LicenseProvider(typeof(AppLicenseProvider))]
    public partial class OpeningForm : Window, IComponentConnector, IStyleConnector
    {
        public VM_Opening VM_Opening;

		[MethodImpl(MethodImplOptions.NoInlining)]
        static OpeningForm()
        {
			// Throws LicenseException without a license; from a static constructor that becomes
			// TypeInitializationException and blocks every later use of the type.
			LicenseManager.Validate(typeof(OpeningForm));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public OpeningForm()
        {
            this.InitializeComponent();
            this.VM_Opening = new VM_Opening();
            // The field and DataContext refer to the same view model; replacing the field alone
            // leaves the bindings on the old instance.
            this.DataContext = this.VM_Opening;
        }

		/// <summary>
		/// Opens on the active document of the application; the services and the add dialog work
		/// on the same document.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public OpeningForm(UIApplication uiApplication) : this()
        {
            Service.UIApplication = uiApplication;
            Service.UIDocument = uiApplication.ActiveUIDocument;
            Service.Document = Service.UIDocument.Document;
            Service.ProjectInformationElement = Service.Document.GetProjectInfoElement();
            Service.OpeningForm = this;
            SharedParameterServices.Instance.Document = Service.Document;
            SharedParameterServices.Instance.Application = uiApplication.Application;
            this.Setup();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Setup()
        {
            this.SetLocalization();
            this.VM_Opening.Load(Service.Document);
            this.RefreshListViewItems();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            Service.AddParametersForm = new AddParametersForm();
            Service.AddParametersForm.SetOwnerWindow(this);
            Service.AddParametersForm.Setup();
            if (Service.AddParametersForm.ShowDialog() == true)
                this.Setup();
        }

		/// <summary>
		/// Removes the ticked parameters after the user agrees.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            var definitions = this.VM_Opening.Definitions.Where(definition => definition.IsChecked && definition.IsVisible).ToList();
            if (definitions.Count == 0 || TaskDialog.Show(Localization.ToolTitle, Localization.RemoveParameterQuestionDialogContent,
                    TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) != TaskDialogResult.Yes)
                return;
            foreach (DefinitionContainer definition in definitions)
                Utils.RemoveParameter(definition.Name);
            this.Setup();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            bool deleted = Cleaner.Clean(Service.Document);
            TaskDialog.Show(Localization.ToolTitle, deleted ? Localization.DeleteEmptyDefinitionMessage : Localization.UnusedDefinitionsNotFound);
            this.Setup();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

		/// <summary>
		/// Every change was committed when it was made, so closing confirms the window.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetLocalization()
        {
            this.Title = Localization.ToolTitle;
            this.btnAdd.Content = Localization.BtnAddParameters;
            this.btnAdd.ToolTip = Localization.BtnAddParameterToolTip;
            this.btnRemove.ToolTip = Localization.BtnRemoveParameterToolTip;
            this.btnClear.ToolTip = Localization.BtnClearUnusedParametersToolTip;
            this.btnClose.Content = Localization.BtnClose;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshListViewItems()
        {
            this.lvParameters.ItemsSource = this.VM_Opening.Definitions.Where(definition => definition.IsVisible).ToList();
        }

		private void Filter()
		{
			this.VM_Opening.ApplyFilter();
			this.RefreshListViewItems();
		}

		/// <summary>
		/// Wired from the row CheckBox inside a cell DataTemplate, which is why the class
		/// implements IStyleConnector. The row is reached through the sender, not through a named
		/// field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBase_Checked(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement)?.DataContext is DefinitionContainer definition)
                definition.IsChecked = true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBase_Unchecked(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement)?.DataContext is DefinitionContainer definition)
                definition.IsChecked = false;
        }

		/// <summary>
		/// These combos live in header DataTemplates and have no field, so the choice is read from
		/// sender. DropDownClosed also fires when the list closes with no new selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbParameterTypeFilter_DropDownClosed(object sender, EventArgs e)
        {
            this.VM_Opening.ParameterTypeFilter = (sender as ComboBox)?.SelectedItem as string;
            this.Filter();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbParameterGroupFilter_DropDownClosed(object sender, EventArgs e)
        {
            this.VM_Opening.ParameterGroupFilter = (sender as ComboBox)?.SelectedItem as string;
            this.Filter();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBindingOptionFilter_DropDownClosed(object sender, EventArgs e)
        {
            this.VM_Opening.BindingOptionFilter = (sender as ComboBox)?.SelectedItem as string;
            this.Filter();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbParameterKindFilter_DropDownClosed(object sender, EventArgs e)
        {
            this.VM_Opening.ParameterKindFilter = (sender as ComboBox)?.SelectedItem as string;
            this.Filter();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbNameFilter_DropDownClosed(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            this.VM_Opening.NameFilter = (NameFilterEnum)Math.Max(0, comboBox?.SelectedIndex ?? 0);
            GridViewManager.NameFilter = comboBox?.SelectedItem as string ?? DictNames.NameFilterAll;
            this.Filter();
        }

		/// <summary>
		/// Fires on every keystroke; the filter TextBox is unnamed, so its text comes from sender.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbStringBasedFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.VM_Opening.NameFilterText = (sender as TextBox)?.Text ?? "";
            this.Filter();
        }
    }
}
