using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomHeight
{
    /// <summary>
    /// The modeless room height window: its choices go into the view model's memory, and OK writes
    /// the heights through an external event, Revit's way for a modeless window to change the
    /// model.
    /// </summary>
    public partial class RoomHeightForm : Window
    {
        public VM_RoomHeight VM { get; }

        private readonly ExternalEvent SetHeights;

        public RoomHeightForm(VM_RoomHeight vm)
        {
            InitializeComponent();
            VM = vm;
            cbParameters.ItemsSource = VM.Parameters;
            icSeparators.ItemsSource = VM.Memory.Separators;
            SetHeights = ExternalEvent.Create(new RoomHeightHandler(VM));
        }

        private void cbParameters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            VM.Memory.SelectedParameter = cbParameters.SelectedItem as Definition;
            VM.CheckConfirmButton();
            btnOK.IsEnabled = VM.IsConfirmButtonEnabled;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            VM.Memory.Rooms = rbAllRoomsInView.IsChecked == true ? RoomContainerType.AllRoomsInView
                : rbOnlySelectedRooms.IsChecked == true ? RoomContainerType.OnlySelectedRooms
                : RoomContainerType.AllRoomsInDocument;
            VM.Memory.IgnoreCeilings = cbIgnoreCeilings.IsChecked == true;
            SetHeights.Raise();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A closed window can't be shown again, so the next run builds a new one.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Service.Form = null;
        }
    }

    /// <summary>
    /// Writes the room heights when Revit runs the window's external event.
    /// </summary>
    public class RoomHeightHandler : IExternalEventHandler
    {
        private readonly VM_RoomHeight VM;

        public RoomHeightHandler(VM_RoomHeight vm)
        {
            VM = vm;
        }

        public void Execute(UIApplication app)
        {
            VM.SetHeights();
        }

        public string GetName()
        {
            return Localization.ToolTitle;
        }
    }
}
