using System.Linq;
using System.Windows;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    public partial class FloorPerimeterForm : Window
    {
        public VM_FloorPerimeter VM_FloorPerimeter;

        public FloorPerimeterForm()
        {
            InitializeComponent();
        }

        public void SetupForm()
        {
            VM_FloorPerimeter = new VM_FloorPerimeter(Service.UIDocument);
            Title = Localization.ToolTitle;
            DataContext = VM_FloorPerimeter;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Setting DialogResult to true makes ShowDialog return true; closing by the Close button
        /// or Esc leaves it false, so the caller can tell confirm from cancel.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Close form
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// The form steps aside while the user picks the floors; they become the selection.
        /// </summary>
        private void BtnSelectFromView_Click(object sender, RoutedEventArgs e)
        {
            var uiDocument = VM_FloorPerimeter.Selection.UIDocument;
            Hide();
            try
            {
                uiDocument.Selection.SetElementIds(uiDocument.Selection.PickObjects(ObjectType.Element)
                    .Select(reference => reference.ElementId).ToList());
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
            }
            ShowDialog();
        }
    }
}
