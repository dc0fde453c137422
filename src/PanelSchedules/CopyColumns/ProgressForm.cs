using System;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// Interaction logic for ProgressForm.xaml
    /// </summary>
    public partial class ProgressForm : Window
    {
        public VM_Progress VM_Progress;
        public ProgressForm()
        {
            InitializeComponent();
        }

        private void btnStorno_Click(Object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void SetupForm()
        {
            DataContext = VM_Progress;
        }

        /// <summary>
        /// Only creates the form. The caller shows it, and ShowDialog blocks until the form is
        /// closed.
        /// </summary>
        public static ProgressForm Initialize()
        {
            ProgressForm form = new ProgressForm();
            
            return form;
        }
    }
}
