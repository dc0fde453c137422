using System;
using System.Windows;
using System.Windows.Controls;
using DA = Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Windows.Markup;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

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

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Setup()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClear_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetLocalization()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshListViewItems()
        {
        }

		/// <summary>
		/// Wired from the row CheckBox inside a cell DataTemplate, which is why the class
		/// implements IStyleConnector. The row is reached through the sender, not through a named
		/// field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBase_Checked(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBase_Unchecked(object sender, RoutedEventArgs e)
        {
        }

		/// <summary>
		/// These combos live in header DataTemplates and have no field, so the choice is read from
		/// sender. DropDownClosed also fires when the list closes with no new selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbParameterTypeFilter_DropDownClosed(object sender, EventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbParameterGroupFilter_DropDownClosed(object sender, EventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbBindingOptionFilter_DropDownClosed(object sender, EventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbParameterKindFilter_DropDownClosed(object sender, EventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void cbNameFilter_DropDownClosed(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// Fires on every keystroke; the filter TextBox is unnamed, so its text comes from sender.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbStringBasedFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
    }
}
