using System.Windows;
using DA = Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Controls;
using Autodesk.Revit.ApplicationServices;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Windows.Markup;
using System.ComponentModel.DataAnnotations;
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
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Setup()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLocalization()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnSearch_Click(object sender, RoutedEventArgs e)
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
		private void btnCheckAllGroups_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnUncheckAllGroups_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnCheckAllCategories_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnUncheckAllCategories_Click(object sender, RoutedEventArgs e)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetProgressBar()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateProgressBar()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateProgress()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProgressBarUpdateValue(int value)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshListViewItems()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshTreeViewItems()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunAddParameters()
        {
        }
    }
}
