using System.Windows;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

#pragma warning disable CS0618 // Fix - Use ID instead of Id

namespace RevitTools.PanelParametersMEP.Leveler
{
    /// <summary>
    /// Interaktionslogik für LevelerForm.xaml
    /// </summary>
    public partial class LevelerForm : Window
    {
        /// <summary>
        /// The caller assigns this before SetupForm, which makes it the DataContext.
        /// </summary>
        public VM_Leveler VM_Form;

        public LevelerForm()
        {
            InitializeComponent();
        }
        
        
        /// <summary>
        /// Shows the dialog; true when it closed with OK.
        /// </summary>
        public bool? SetupForm()
        {
            this.DataContext = VM_Form;

            return this.ShowDialog();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// True when the dialog closed for the user to pick elements in the view.
        /// </summary>
        public bool IsSelectingFromView;

        /// <summary>
        /// Closes the dialog so that the user can pick in the view; Service opens it again.
        /// </summary>
        private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
        {
            IsSelectingFromView = true;
            Close();
        }
    }
}
