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
            Title = Localization.ToolTitle;
            ToolDescription.Text = Localization.ToolDescriptionSettings;
            rbUseExistingParameter.Content = Localization.RbUseExistingParameter;
            rbCreateNewParameter.Content = Localization.RbCreateNewParameter;
            Button_Settings_Comfirm.Content = Localization.ButtonOK;
        }

        /// <summary>
        /// Shows the view model's choice once the caller has set it.
        /// </summary>
        private void SetParameterOptionFromRadioButton()
        {
            Loaded += (sender, e) =>
            {
                comBoxExistingParameter.ItemsSource = VM_Jednotky.ComBoxSharedParameters;
                comBoxExistingParameter.SelectedItem = VM_Jednotky.SelectedSharedParameter;
                tbNameForNewParameter.Text = VM_Jednotky.NameForNewParameter ?? "";
                rbUseExistingParameter.IsChecked = VM_Jednotky.UseExistingParameterIsChecked;
                rbCreateNewParameter.IsChecked = !VM_Jednotky.UseExistingParameterIsChecked;
            };
        }

        /// <summary>
        /// OK keeps the chosen parameter option in the view model and closes the window.
        /// </summary>
        private void Settings_Confirm_Click(object sender, EventArgs e)
        {
            VM_Jednotky.UseExistingParameterIsChecked = rbUseExistingParameter.IsChecked == true;
            VM_Jednotky.CreateNewParameterIsChecked = rbCreateNewParameter.IsChecked == true;
            VM_Jednotky.SelectedSharedParameter = comBoxExistingParameter.SelectedItem as string ?? "";
            VM_Jednotky.NameForNewParameter = tbNameForNewParameter.Text;
            this.Close();
        }
    }
}
