using System.Linq;
using System.Windows;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParameters.ElementLevel;

public partial class Form : Window
{
    /// <summary>
    /// Not set by the constructor, so it is null until assigned.
    /// </summary>
    public VM_ElementLevel VM_Form;

    public VM_ElementLevel VM_ElementLevel => VM_Form;

    public Form()
    {
        // Builds the controls from Form.xaml and wires their Click and Closing handlers.
        this.InitializeComponent();
    }

    public void SetupForm()
    {
        VM_Form = new VM_ElementLevel();
        DataContext = VM_Form;
        chboxUseUpdater.IsChecked = VM_Form.UseUpdater;
        CheckIfElementsWereSelected();
    }
    private void CheckIfElementsWereSelected()
    {
        VM_Form.CheckBtnOKValidity();
        btnConfirm.IsEnabled = VM_Form.Buttons.OKBtnEnabled;
    }
    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
        VM_Form.UseUpdater = chboxUseUpdater.IsChecked == true;
        Service.RunMainProcess();
        DialogResult = true;
    }
    private void btnStorno_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
    }
    /// <summary>
    /// The form steps aside while the user picks the elements; they become the selection.
    /// </summary>
    private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
        var uiDocument = VM_Form.Selection.UIDocument;
        Hide();
        try
        {
            uiDocument.Selection.SetElementIds(uiDocument.Selection.PickObjects(ObjectType.Element)
                .Select(reference => reference.ElementId).ToList());
        }
        catch (Autodesk.Revit.Exceptions.OperationCanceledException)
        {
        }
        finally
        {
            Show();
        }
        CheckIfElementsWereSelected();
    }

    private void ElementLevelForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }
}
