using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    public partial class RouteLengthForm : Window
    {
        /// <summary>
        /// Static, so every form shares the last document given.
        /// </summary>
        public static Document Document;
        public VM_RouteLength vM_RouteLength;

        public RouteLengthForm(Document document)
        {
            InitializeComponent();
            Document = document;
        }

        public void SetupForm()
        {
            // The command hands in the view model.
            this.DataContext = vM_RouteLength;
        }


        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // An empty string is copied when there is no view model or content. The dialog closes
            // with true after copying.
            Clipboard.SetDataObject(vM_RouteLength?.RouteLengthContent ?? string.Empty);
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// True when the dialog closed for the user to pick the route in the view.
        /// </summary>
        public bool IsSelecting;

        /// <summary>
        /// Closes the dialog so that the user can pick; the command calls Select and opens it again.
        /// </summary>
        private void btn_Select_Click(object sender, RoutedEventArgs e)
        {
            IsSelecting = true;
            this.Close();
        }

        public void Select()
        {
            // Uses the view model's static document fields, not the document passed to this form.
            RouteLength routeLength = new RouteLength(VM_RouteLength.UIDocument, VM_RouteLength.Document);
            vM_RouteLength.routeLength = routeLength;
            vM_RouteLength.RouteLengthContent = routeLength.InitContent();
        }
    }
}
