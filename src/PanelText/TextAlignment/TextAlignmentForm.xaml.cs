using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;

namespace RevitTools.PanelText.TextAlignment
{
    /// <summary>
    /// Interaction logic for TextAlignmentForm.xaml
    /// </summary>
    public partial class TextAlignmentForm : Window
    {
        public UIApplication uiApp;
        public UIDocument uiDoc;
        public Document document;
        public View view;

        public bool pokracovat;

        public SelectedEl selectedEl;

        public double Odsazeni;

        public TextAlignmentForm()
        {
            // Must run before any named XAML control is touched; they stay null until then.
            InitializeComponent();
        }

        public void Start(Element el)
        {
            // logika tlačítek v UI podle vstupu elementu
        }

        /// <summary>
        /// Handles PreviewTextInput of txb_velikost; setting e.Handled to true drops the typed
        /// text. Pasted text never raises this event.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {

        }

        private bool DoubleCharChecker(string str)
        {

            return true;
        }

        #region UI
        /// <summary>
        /// IsCancel lets Esc raise this; under ShowDialog WPF also closes the window with
        /// DialogResult false.
        /// </summary>
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            // zavření okna
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // tlačítko vyvolání 
        }

        private void rb_1_Checked(object sender, RoutedEventArgs e)
        {
            // Začátek smeru
        }
        private void rb_2_Checked(object sender, RoutedEventArgs e)
        {
            // Centrum smeru
        }
        private void rb_3_Checked(object sender, RoutedEventArgs e)
        {
            // Konec smeru
        }
        private void rb_podel_Checked(object sender, RoutedEventArgs e)
        {
            // Zarovnání podél
        }
        /// <summary>
        /// Kolmo and Podél are check boxes, not a radio group, so both can be on; unchecking raises
        /// no handler.
        /// </summary>
        private void rb_kolmo_Checked(object sender, RoutedEventArgs e)
        {
            // Zarovnání kolmé
        }

        #endregion
    }
}
