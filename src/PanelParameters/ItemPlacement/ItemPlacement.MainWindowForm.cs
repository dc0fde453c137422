using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows;
using RevitTools.Common;
using Window = System.Windows.Window;

namespace RevitTools.PanelParameters.ItemPlacement;

[LicenseProvider(typeof(LicenseProvider))]
public partial class MainWindowForm : Window
{
    public VM_MainWindow VM_MainWindow;

    VM_MainWindow.Option PickElements => VM_MainWindow.PickElements;

    public MainWindowForm()
    {
        InitializeComponent();
    }

    public void SetupForm()
    {
        VM_MainWindow = new VM_MainWindow(Service.Memory);
        Title = Localization.ToolTitle;

        DataContext = VM_MainWindow;
    }

    private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
        // SelectedCount mirrors the new list so Memory holds the same count, and the confirm state
        // is rechecked after every pick.
        VM_MainWindow.SelectedElements = Service.Memory.SelectFromView();
        Service.Memory.SelectedCount = VM_MainWindow.SelectedElements.Count;
        VM_MainWindow.CheckConfirmButton();
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
        // SelectedElements is replaced only when placement 0 has items: the PickElements option
        // collects from the active view, and any other option reuses placement 0.
        if (Service.Memory.GetPlacementById(0).Count > 0)
            VM_MainWindow.SelectedElements = PickElements.Name == VM_MainWindow.SelectionOption.Name
                ? VM_MainWindow.GetElements()
                : Service.Memory.GetPlacementById(0);

        // Setting DialogResult closes the modal window, so it stays open while confirm is
        // disabled.
        if (VM_MainWindow.IsConfirmEnabled) DialogResult = true;
    }
}
