using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace RevitTools.PanelParameters.ElementID.Forms
{
    /// <summary>
    /// Interaction logic for ElementIDForm.xaml
    /// </summary>
    public partial class ElementIDForm : Window
    {
        public VM_ElementID VM_ElementID;

        /// <summary>
        /// The owner is set before the XAML loads, so CenterOwner centres the dialog over the Revit
        /// main window.
        /// </summary>
        public ElementIDForm()
        {
            SetupForm();

            InitializeComponent();
        }

        public void SetupForm()
        {
            var process = System.Diagnostics.Process.GetCurrentProcess();
            var wih = new WindowInteropHelper(this);
            wih.Owner = process.MainWindowHandle;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // A true DialogResult is what lets Service write the parameter, so it is refused
            // without a parameter name.
            if (!VM_ElementID.IsConfirmEnabled)
            {
                return;
            }

            DialogResult = true;
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnSelectFromView_Click(object sender, EventArgs e)
        {
            // The dialog hides while picking so the Revit view can take clicks. It reappears in
            // finally, whatever the pick does.
            Hide();
            try
            {
                // Pressing Esc cancels the pick and keeps the earlier selection.
                var references = Service.UIDocument.Selection.PickObjects(ObjectType.Element, Localization.PickElements);
                VM_ElementID.SelectedElements = references.Select(r => r.ElementId).ToList();
                VM_ElementID.RefreshConfirm();
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            finally
            {
                Show();
            }
        }
    }
}
