using System.Windows;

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

        private void BtnSelectFromView_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
