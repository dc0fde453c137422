using System;
using System.Windows;
using System.Windows.Controls;

namespace RevitTools.PanelParametersMEP.Units
{
    /// <summary>
    /// Interaction logic for SettingsForm.xaml
    /// </summary>
    public partial class SettingsForm : Window
    {
        /// <summary>
        /// Set by the caller after construction, so it is still null while the constructor and its
        /// helpers run.
        /// </summary>
        public VM_Jednotky VM_Jednotky;
        public SettingsForm()
        {
            InitializeComponent();

            SetLocalization();
            SetParameterOptionFromRadioButton();
            Button_Settings_Comfirm.Click += Settings_Confirm_Click;
        }

        private void SetLocalization()
        {
            
        }

        private void SetParameterOptionFromRadioButton()
        {

        }

        /// <summary>
        /// OK only closes the window; nothing is applied here.
        /// </summary>
        private void Settings_Confirm_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
