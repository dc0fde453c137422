using System.ComponentModel;
using System.Linq;
using System.Windows;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// The finishes window. It is hidden rather than closed, so that the service can show it again
/// after a confirm or a pick in the model.
/// </summary>
public partial class RoomsFinishesForm : Window
{
    public VM_RoomsFinishes VM_RoomsFinishes;

    public VM_RoomsFinishes VM => VM_RoomsFinishes;

    private bool? Result;

    private bool Picking;

    public RoomsFinishesForm()
    {
        this.InitializeComponent();
    }

    public RoomsFinishesForm(MemoryCube memory) : this()
    {
        VM_RoomsFinishes = new VM_RoomsFinishes(memory);
        SetupForm();
    }

    public void SetupForm()
    {
        DataContext = VM_RoomsFinishes;
    }

    /// <summary>
    /// Shows the window until it is confirmed or closed; a pick in the model hides it meanwhile.
    /// True after a confirm.
    /// </summary>
    public bool? ShowWindow()
    {
        Result = null;
        ShowDialog();
        while (Picking)
        {
            Picking = false;
            VM.SelectFromView();
            ShowDialog();
        }
        return Result;
    }

    /// <summary>
    /// Shows the lines the run logged.
    /// </summary>
    public void ShowMessage()
    {
        TaskDialog.Show(Title, string.Join("\n", Service.Memory.Debug.Lines.DefaultIfEmpty(Title)));
    }

    /// <summary>
    /// The title bar's close hides the window shown, as the close button does.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        if (!IsVisible)
            return;
        e.Cancel = true;
        Result = false;
        Hide();
    }

    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
        VM.Confirm();
        Result = true;
        Hide();
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
        Result = false;
        Hide();
    }

    private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
        Picking = true;
        Hide();
    }
}
