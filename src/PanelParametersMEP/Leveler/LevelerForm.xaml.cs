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
        /// Show is modeless, so this returns while the window is still open.
        /// </summary>
        public void SetupForm()
        {
            this.DataContext = VM_Form;

            this.Show();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {




            Close();
        }

        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
        {



            Close();
        }
    }
}
