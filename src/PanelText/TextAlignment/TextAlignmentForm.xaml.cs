using System.Globalization;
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
        public bool kolmo;
        public bool podel;
        /// <summary>
        /// 0 start, 1 centre, 2 end.
        /// </summary>
        public int zarovnaniNa;

        public TextAlignmentForm()
        {
            // Must run before any named XAML control is touched; they stay null until then.
            InitializeComponent();
        }

        public void Start(Element el)
        {
            // logika tlačítek v UI podle vstupu elementu
            selectedEl = el is TextNote ? SelectedEl.TextNote : el is IndependentTag ? SelectedEl.IndependentTag : SelectedEl.DetailLine;
            rb_kolmo.IsChecked = true;
            rb_1.IsChecked = true;
            txb_velikost.Text = "0";
        }

        /// <summary>
        /// Handles PreviewTextInput of txb_velikost; setting e.Handled to true drops the typed
        /// text. Pasted text never raises this event.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !DoubleCharChecker(txb_velikost.Text + e.Text);
        }

        private bool DoubleCharChecker(string str)
        {
            return str == "-" || double.TryParse(str.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        #region UI
        /// <summary>
        /// IsCancel lets Esc raise this; under ShowDialog WPF also closes the window with
        /// DialogResult false.
        /// </summary>
        private void btnStorno_Click(object sender, RoutedEventArgs e)
        {
            // zavření okna
            pokracovat = false;
            Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // tlačítko vyvolání: the offset is typed in millimetres, the model is in feet
            if (!double.TryParse(txb_velikost.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double millimetres))
                millimetres = 0;
            Odsazeni = millimetres / 304.8;
            pokracovat = true;
            Close();
        }

        private void rb_1_Checked(object sender, RoutedEventArgs e)
        {
            // Začátek smeru
            zarovnaniNa = 0;
        }
        private void rb_2_Checked(object sender, RoutedEventArgs e)
        {
            // Centrum smeru
            zarovnaniNa = 1;
        }
        private void rb_3_Checked(object sender, RoutedEventArgs e)
        {
            // Konec smeru
            zarovnaniNa = 2;
        }
        private void rb_podel_Checked(object sender, RoutedEventArgs e)
        {
            // Zarovnání podél
            podel = true;
            kolmo = false;
            rb_kolmo.IsChecked = false;
        }
        /// <summary>
        /// Kolmo and Podél are check boxes, not a radio group, so both can be on; unchecking raises
        /// no handler.
        /// </summary>
        private void rb_kolmo_Checked(object sender, RoutedEventArgs e)
        {
            // Zarovnání kolmé
            kolmo = true;
            podel = false;
            rb_podel.IsChecked = false;
        }

        #endregion
    }
}
