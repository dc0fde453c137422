using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using RevitTools.PanelOpenings;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Interaction logic for MultiLineEdit_UC.xaml
    /// </summary>
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    public partial class MultiLineEdit_UC : UserControl
    {
        public Prostupy_Form parentForm;

        List<ProstupDetail> details;
        private ProstupStatus statusDisplay;
        /// <summary>
        /// False while SetData fills the controls, so the programmatic Text and IsChecked changes
        /// do not reach writeChanges.
        /// </summary>
        private bool enableEvent = false;

        private double vyska;
        private double sirka;
        private double prumer;
        private double odsazeni;
        private bool? pozarniUcpavka;
        private string pozarniUcpavkaName;

        public event EventHandler onMerge;

        static MultiLineEdit_UC()
        {
            LicenseManager.Validate(typeof(MultiLineEdit_UC));
        }

        public MultiLineEdit_UC()
        {
            InitializeComponent();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// details must not be empty, because Last() throws on an empty list. With several openings
        /// the last one's values are shown. The fire seal box is set to indeterminate when that
        /// opening has no seal.
        /// </summary>
        public void SetData(List<ProstupDetail> details, ProstupStatus statusDisplay)
        {
            enableEvent = false;

            this.details = details;
            
            ProstupDetail pd;
            if (details.Count == 1)
            {
                pd = details[0];

                txtVyska.Text = pd.OtvorVyska.ToString();
                txtSirka.Text = pd.OtvorSirka.ToString();
                txtPrumer.Text = pd.OtvorPrumer.ToString();
                txtOdsazeni.Text = pd.Odsazeni.ToString();
                
                if (pd.PozarniUcpavka)
                {
                    cbPozarniUcpavka.IsChecked = true;
                    txtPozarniUcpavkaName.Text = pd.PozarniUcpavkaName;
                    txtPozarniUcpavkaName.IsEnabled = true;
                }
                else
                {
                    cbPozarniUcpavka.IsChecked = false;
                    txtPozarniUcpavkaName.Text = pd.PozarniUcpavkaName;
                    txtPozarniUcpavkaName.IsEnabled = false;
                }
            }
            else
            {
                pd = details.Last();

                txtVyska.Text = pd.OtvorVyska.ToString();
                txtSirka.Text = pd.OtvorSirka.ToString();
                txtPrumer.Text = pd.OtvorPrumer.ToString();
                txtOdsazeni.Text = pd.Odsazeni.ToString();
                
                if (pd.PozarniUcpavka)
                {
                    cbPozarniUcpavka.IsChecked = true;
                    txtPozarniUcpavkaName.Text = pd.PozarniUcpavkaName;
                    txtPozarniUcpavkaName.IsEnabled = true;
                }
                else
                {
                    cbPozarniUcpavka.IsChecked = null;
                    txtPozarniUcpavkaName.Text = "";
                    txtPozarniUcpavkaName.IsEnabled = false;
                }
            }
            
            // These fields hold the values as shown. writeChanges overwrites a property only when
            // its box differs from this baseline, so untouched fields keep each opening's own
            // value. For example, with heights 200 and 300, where 300 is shown, editing only the
            // width leaves the heights at 200 and 300.
            vyska = pd.OtvorVyska;
            sirka = pd.OtvorSirka;
            prumer = pd.OtvorPrumer;
            odsazeni = pd.Odsazeni;
            
            // The baseline is true or false, even when the box is shown indeterminate.
            pozarniUcpavka = pd.PozarniUcpavka;
            pozarniUcpavkaName = pd.PozarniUcpavkaName;

            this.statusDisplay = statusDisplay;
            
            if (statusDisplay == ProstupStatus.Moved)
            {
                lblSirka.Foreground = System.Windows.Media.Brushes.Red;
                lblVyska.Foreground = System.Windows.Media.Brushes.Red;
                lblPrumer.Foreground = System.Windows.Media.Brushes.Red;
                lblOdsazeni.Foreground = System.Windows.Media.Brushes.Red;
            } 
            else
            {
                lblSirka.Foreground = System.Windows.Media.Brushes.Black;
                lblVyska.Foreground = System.Windows.Media.Brushes.Black;
                lblPrumer.Foreground = System.Windows.Media.Brushes.Black;
                lblOdsazeni.Foreground = System.Windows.Media.Brushes.Black;
            }
            // Merging needs at least two openings.
            btnMerge.IsEnabled = details.Count > 1;

            enableEvent = true;
        }

        /// <summary>
        /// Writes only when the latest change added exactly one character and the text now ends in
        /// a digit. Deletions, pastes and non-digit keys are not written here, and are picked up by
        /// the next write or by Save.
        /// </summary>
        private void txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            //if typing just numbers 0123456789
            if (!enableEvent || !int.TryParse(e.Changes.Last().AddedLength == 1 ? ((TextBox)e.Source).Text.Last().ToString() : "", out _))
                return;


            writeChanges();
        }
        private void cbPozarniUcpavka_Checked(object sender, RoutedEventArgs e)
        {
            if (!enableEvent)
                return;

            writeChanges();
            // Follows the box: the name is editable only while the seal is ticked.
            txtPozarniUcpavkaName.IsEnabled = cbPozarniUcpavka.IsChecked == true;

        }
        /// <summary>
        /// A box holding anything other than a whole number has its text reset to the baseline.
        /// </summary>
        private void writeChanges()
        {
            if (!double.TryParse(txtVyska.Text, out double newVyska))
                txtVyska.Text = (newVyska = vyska).ToString();

            if (!double.TryParse(txtSirka.Text, out double newSirka))
                txtSirka.Text = (newSirka = sirka).ToString();

            if (!double.TryParse(txtPrumer.Text, out double newPrumer))
                txtPrumer.Text = (newPrumer = prumer).ToString();

            if (!double.TryParse(txtOdsazeni.Text, out double newOdsazeni))
                txtOdsazeni.Text = (newOdsazeni = odsazeni).ToString();

            // Setting IsChecked to false raises Unchecked, which re-enters writeChanges through
            // cbPozarniUcpavka_Checked while enableEvent is true.
            if (cbPozarniUcpavka.IsChecked == null)
                cbPozarniUcpavka.IsChecked = false;

            foreach (ProstupDetail pd in details)
            {
                pd.OtvorVyska = newVyska == vyska ? pd.OtvorVyska : newVyska;
                pd.OtvorSirka = newSirka == sirka ? pd.OtvorSirka : newSirka;
                pd.OtvorPrumer = newPrumer == prumer ? pd.OtvorPrumer : newPrumer;
                pd.Odsazeni = newOdsazeni == odsazeni ? pd.Odsazeni : newOdsazeni;
                pd.PozarniUcpavka = cbPozarniUcpavka.IsChecked == pozarniUcpavka ? pd.PozarniUcpavka : cbPozarniUcpavka.IsChecked == true;
                pd.PozarniUcpavkaName = txtPozarniUcpavkaName.Text == pozarniUcpavkaName ? pd.PozarniUcpavkaName : txtPozarniUcpavkaName.Text;
            }
        }

        /// <summary>
        /// Depth-first search that returns the first visual descendant of type T, or null when
        /// there is none.
        /// </summary>
        private static T GetVisualChild<T>(DependencyObject parent) where T : System.Windows.Media.Visual
        {
            T found = null;
            int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count && found == null; i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                found = child as T ?? GetVisualChild<T>(child);
            }
            return found;
        }

        private void btnMerge_Click(object sender, RoutedEventArgs e)
        {
            // Subscribers receive the edited list as the sender.
            onMerge(details, null);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Writes first so that edits the text handler skipped, such as deletions, are applied
            // before the openings are marked Ok.
            writeChanges();
            foreach (ProstupDetail pd in details)
            {
                pd.IsInvalidMessage = "";
                pd.IsMoved = false;
            }

            CommandOtvory.RaiseEvent(new RequestObject() { ActionID = ActionID.UpdateInformation, data = details });
            parentForm.SelectListboxItems(details);
            parentForm.changeUI();
            parentForm.UpdateListbox();
        }
    }
}
