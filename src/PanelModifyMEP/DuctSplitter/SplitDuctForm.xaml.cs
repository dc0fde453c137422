using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
    /// <summary>
    /// Interaction logic for SplitDuctForm.xaml
    /// </summary>
    public partial class SplitDuctForm : Window
    {
        public VM_SplitDuct vM_SplitDuct;
        /// <summary>
        /// Static, so every form instance shares it, and the last non-null document passed in wins.
        /// </summary>
        public static Document Document = null;
        private string TempTextBoxValue;

        public SplitDuctForm(Document document)
        {
            // A null document returns before InitializeComponent, so no controls are built and
            // vM_SplitDuct stays null.
            if (document != null)
                Document = document;
            else
                return;

            InitializeComponent();
            // The Loaded handlers read vM_SplitDuct, so it must exist before the window is shown.
            DataContext = vM_SplitDuct = new VM_SplitDuct(document, this);

            SetupForm();
        }

        public void SetupForm()
        {
            // 1. Init available properties
            InitProperties();

            Title = $"{RevitTools.ResourcesAssembly.DuctSplitter.VM_SplitDuct.Version}";
        }

        private void InitProperties()
        {
            tbValuesMin_LostFocus(null, null);
        }

        private void btn_WpfClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btn_WpfGenerate_Click(object sender, RoutedEventArgs e)
        {
            vM_SplitDuct.Generate();
        }

        private void btn_WpfSelect_Click(object sender, RoutedEventArgs e)
        {
            // Select must run first because the connector list below is read from the new
            // selection.
            vM_SplitDuct.Select();
            // The shared text is reset so that a repeated selection replaces the list instead of
            // adding to it.
            ConnectorsInfo.InfoSelectConnectors = string.Empty;
            foreach (var con in SelectedSetConnectors.GetAvailableConnectorsFromSelection())
                ConnectorsInfo.InfoSelectConnectors += $"• {con.Owner.Name ?? "N/A"}" + System.Environment.NewLine;
            lbl_SelectedElementInfo.Content = ConnectorsInfo.InfoSelectConnectors;
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Moving focus off the active text box raises its LostFocus, which commits the typed
            // value to the view model. Enter does not press Generate.
            if (e.Key == Key.Enter)
            {
                btn_Generate.Focus();
            }
        }

        private void SetElementtLength(object sender, RoutedEventArgs e)
        {
            // Null or empty text is ignored, so the previous segment length stays in effect.
            if ((sender as TextBox).Text != null && !(sender as TextBox).Text.Equals(string.Empty))
                vM_SplitDuct.SetElementLength((sender as TextBox).Name, (sender as TextBox).Text);
            else
                return;
        }

        private void tbValues_LostFocus(object sender, RoutedEventArgs e)
        {
            if ((sender as TextBox) != null)
                if ((sender as TextBox).Name == "tb_RndDuctLength")
                {
                    tb_RctDuctMinLength.Text = ((vM_SplitDuct.elementParams.NominalDiameter / 2) / 304.8) > 1 ? Math.Round(((tb_RctDuctMinLength.Text.StringToDouble() / 304.8) / ((vM_SplitDuct.elementParams.NominalDiameter / 2) / 304.8)), 2).ToString() : tb_RctDuctMinLength.Text;
                    tb_OvlDuctMinLength.Text = ((vM_SplitDuct.elementParams.NominalDiameter / 2) / 304.8) > 1 ? Math.Round(((tb_OvlDuctMinLength.Text.StringToDouble() / 304.8) / ((vM_SplitDuct.elementParams.NominalDiameter / 2) / 304.8)), 2).ToString() : tb_OvlDuctMinLength.Text;
                    tb_ConduitMinLength.Text = ((vM_SplitDuct.elementParams.NominalDiameter / 2) / 304.8) > 1 ? Math.Round(((tb_ConduitMinLength.Text.StringToDouble() / 304.8) / ((vM_SplitDuct.elementParams.NominalDiameter / 2) / 304.8)), 2).ToString() : tb_ConduitMinLength.Text;
                }
        }

        private void tbValuesMin_LostFocus(object sender, RoutedEventArgs e)
        {
            return;
        }

        private void tbValues_GotFocus(object sender, RoutedEventArgs e)
        {
            return;
        }

        private void rbtn_InDirection_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as RadioButton).IsChecked = true;
        }

        private void rbtn_AgainstDirection_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as RadioButton).IsChecked = false;
        }

        private void rbtn_SplittMethod_Var01_Loaded(object sender, RoutedEventArgs e)
        {
            rbtn_SplittingMethod_Loaded(sender, e, SplittingMethodEnum.Ovl_Rnd_Rct);
        }

        private void rbtn_SplittMethod_Var02_Loaded(object sender, RoutedEventArgs e)
        {
            rbtn_SplittingMethod_Loaded(sender, e, SplittingMethodEnum.Rnd_Ovl_Rnd);
        }

        private void rbtn_SplittMethod_Var03_Loaded(object sender, RoutedEventArgs e)
        {
            rbtn_SplittingMethod_Loaded(sender, e, SplittingMethodEnum.Ovl_Ovl);
        }

        private void rbtn_SplittMethod_Var04_Loaded(object sender, RoutedEventArgs e)
        {
            rbtn_SplittingMethod_Loaded(sender, e, SplittingMethodEnum.Rct_Ovl);
        }

        private void rbtn_SplittMethod_Var05_Loaded(object sender, RoutedEventArgs e)
        {
            rbtn_SplittingMethod_Loaded(sender, e, SplittingMethodEnum.Rct_Rct_Rnd);
        }

        private void rbtn_SplittMethod_Var06_Loaded(object sender, RoutedEventArgs e)
        {
            rbtn_SplittingMethod_Loaded(sender, e, SplittingMethodEnum.Rnd_Rnd);
        }

        private void rbtn_SplittingMethod_Loaded(object sender, RoutedEventArgs e, SplittingMethodEnum splittingMethodEnum)
        {
            // Only the button that matches the stored method is checked, so the view model's value
            // decides the initial choice.
            if (vM_SplitDuct.elementParams.SplittingMethod == splittingMethodEnum)
                (sender as RadioButton).IsChecked = true;
            else
                (sender as RadioButton).IsChecked = false;
        }

        private void TabItem_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void lb_Visibility_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Label).Visibility =
                (sender as Label).Name == "lbl_RndPipeLength" ? vM_SplitDuct.isRndPipeVisible :
                (sender as Label).Name == "lbl_RctPipeLength" ? vM_SplitDuct.isRctPipeVisible :
                (sender as Label).Name == "lbl_OvlPipeLength" ? vM_SplitDuct.isOvlPipeVisible :
                (sender as Label).Name == "lbl_RndDuctLength" ? vM_SplitDuct.isRndDuctVisible :
                (sender as Label).Name == "lbl_RctDuctLength" ? vM_SplitDuct.isRctDuctVisible :
                (sender as Label).Name == "lbl_OvlDuctLength" ? vM_SplitDuct.isOvlDuctVisible :
                (sender as Label).Name == "lbl_ConduitLength" ? vM_SplitDuct.isConduitVisibility : (sender as Label).Visibility;

            (sender as Label).Content = ((sender as Label).Content as string).Replace("N/A", "n.a.");
        }

        private void SetElementMinLength(object sender, RoutedEventArgs e)
        {
            // The text is forwarded as typed, even when it is empty.
            vM_SplitDuct.SetElementMinLength((sender as TextBox).Name, (sender as TextBox).Text);
        }

        private void GroupBox_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as GroupBox).Visibility =
                (sender as GroupBox).Name == "gb_RndPipeLength" ? vM_SplitDuct.isRndPipeVisible :
                (sender as GroupBox).Name == "gb_RctPipeLength" ? vM_SplitDuct.isRctPipeVisible :
                (sender as GroupBox).Name == "gb_OvlPipeLength" ? vM_SplitDuct.isOvlPipeVisible :
                (sender as GroupBox).Name == "gb_RndDuctLength" ? vM_SplitDuct.isRndDuctVisible :
                (sender as GroupBox).Name == "gb_RctDuctLength" ? vM_SplitDuct.isRctDuctVisible :
                (sender as GroupBox).Name == "gb_OvlDuctLength" ? vM_SplitDuct.isOvlDuctVisible :
                (sender as GroupBox).Name == "gb_ConduitLength" ? vM_SplitDuct.isConduitVisibility : (sender as GroupBox).Visibility;

            // A Hidden element still takes up layout space, and with SizeToContent this would
            // leave a gap. Setting the height to 0 removes the gap. Collapsed boxes are left as
            // they are.
            if ((sender as GroupBox).Visibility == Visibility.Hidden)
                (sender as GroupBox).Height = 0;
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void UpdateForm()
        {

        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The window is never really closed here. It is hidden so the same form and view model
            // can be shown again.
            e.Cancel = true;
            this.Hide();

            vM_SplitDuct.ExEvent.Dispose();
            vM_SplitDuct.ExEvent = null;

            // ExEvent is replaced by a new event bound to MyHandler, so code must not keep a
            // reference to the old instance after the form is hidden.
            vM_SplitDuct.ExEvent = ExternalEvent.Create(vM_SplitDuct.MyHandler);
        }
    }
}
