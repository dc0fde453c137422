using System.Collections.ObjectModel;
using System.Windows;

namespace RevitTools.PanelParameters.CopyColumns
{
    public partial class NotLoadedDataForm : Window
    {
        public System.Windows.Forms.DialogResult Result;
        
        /// <summary>
        /// Shows itself from the constructor. With showDialog it returns only after the window
        /// closes, so Result is set; otherwise it returns at once and Result stays None until a
        /// button is clicked.
        /// </summary>
        public NotLoadedDataForm(string formTitle, ObservableCollection<SerializableData> content, bool bothButtons, bool showDialog, double width, double height)
        {
            InitializeComponent();

            Title = formTitle;

            ListView.ItemsSource = content;
            if (!bothButtons)
            {
                btnNo.Visibility = System.Windows.Visibility.Collapsed;
                btnYes.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                btnOK.Visibility = System.Windows.Visibility.Collapsed;
                btnOK.IsCancel = true;
            }
            // Non-positive sizes keep the XAML width and let the height follow the content.
            if (width>0)
            {
                Width = width;
            }
            if (height>0)
            {
                Height = height;
            }
            else
            {
                SizeToContent = System.Windows.SizeToContent.Height;
            }
            if (showDialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
            }
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.Forms.DialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.Forms.DialogResult.No;
            Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Result = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
