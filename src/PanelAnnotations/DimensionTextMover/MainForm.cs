using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    public partial class MainForm : Window
    {
        /// <summary>
        /// Must be assigned before any button is clicked, because MakeRequest reads it without a
        /// check.
        /// </summary>
        public VM_DimensionTextMover VM_DimensionTextMover;

        public MainForm()
        {
            InitializeComponent();
        }

        public void SetupForm()
        {
            // SCRUM-405: Onescreen window
            this.ResizeMode = ResizeMode.CanResize;
        }

        private void btnResetTextPosition_Click(object sender, RoutedEventArgs e)
        {
            this.MakeRequest(RequestId.ResetTextPosition);
        }

        private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
        {
            this.MakeRequest(RequestId.UserSelection);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.MakeRequest(RequestId.RunMainProcess);
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            this.MakeRequest(RequestId.None);
        }

        /// <summary>
        /// Every button ends here. The request is recorded first, then the external event is raised,
        /// so Revit hands the request to the handler while the modeless window stays open.
        /// </summary>
        private void MakeRequest(RequestId request)
        {
            VM_DimensionTextMover.Request.Make(request);

            Service.ExternalEvent.Raise();
        }
    }
}
