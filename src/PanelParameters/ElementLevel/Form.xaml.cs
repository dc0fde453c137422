using System.Windows;

namespace RevitTools.PanelParameters.ElementLevel;

public partial class Form : Window
{
    /// <summary>
    /// Not set by the constructor, so it is null until assigned.
    /// </summary>
    public VM_ElementLevel VM_Form;

    public Form()
    {
        // Builds the controls from Form.xaml and wires their Click and Closing handlers.
        this.InitializeComponent();
    }

    public void SetupForm()
    {
    }

    private void CheckIfElementsWereSelected()
    {
    }

    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnStorno_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
    }

    private void ElementLevelForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }
}
