using System.Windows;

namespace RevitTools.PanelRooms.RoomFinishes;

public partial class RoomsFinishesForm : Window
{
    public VM_RoomsFinishes VM_RoomsFinishes;

    public RoomsFinishesForm()
    {
        this.InitializeComponent();
    }

    public void SetupForm()
    {
    }

    private void btnConfirm_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
    }

    private void btnSelectFromView_Click(object sender, RoutedEventArgs e)
    {
    }
}
