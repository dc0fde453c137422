using System.Collections.ObjectModel;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelParameters.ItemPlacement;

public partial class VM_MainWindow
{
    /// <summary>
    /// A choice of the dialog: a check box or an option of the selection.
    /// </summary>
    public class Option : DataContext
    {
        public string Name { get; set; }
        public bool IsChecked { get; set; }
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// The check boxes: room detection, space detection, automatic update.
    /// </summary>
    public ObservableCollection<Option> CheckBoxOptions { get; } = new()
    {
        new Option { Name = Localization.ChbRoomDetection },
        new Option { Name = Localization.ChbSpaceDetection },
        new Option { Name = Localization.ChbUpdateAutomatically }
    };

    public Option PickElements { get; } = new() { Name = Localization.PickElements };

    public Option SelectionOption { get; set; } = new() { Name = Localization.RbOnlySelectedElements, IsSelected = true };

    public Category CategoryOption { get; set; }

    public string RoomParameter { get; set; }

    public string SpaceParameter { get; set; }

    public bool IsRoomDetectionAvailable { get; set; }
    public bool IsSpaceDetectionAvailable { get; set; }
    public bool IsAutoupdaterAvailable { get; set; }

    public bool IsRoomDetectionEnabled
    {
        get => CheckBoxOptions[0].IsChecked;
        set => CheckBoxOptions[0].IsChecked = value;
    }

    public bool IsSpaceDetectionEnabled
    {
        get => CheckBoxOptions[1].IsChecked;
        set => CheckBoxOptions[1].IsChecked = value;
    }

    public bool IsAutoupdaterEnabled
    {
        get => CheckBoxOptions[2].IsChecked;
        set => CheckBoxOptions[2].IsChecked = value;
    }

    public string RoomInstanceText { get; set; }

    public string SpaceInstanceText { get; set; }

    /// <summary>
    /// The text written: 0 name, 1 number, 2 both.
    /// </summary>
    public int RoomPropertyToUpdateIndex { get; set; }

    /// <summary>
    /// The source read, from the detections switched on: room, space, both or none.
    /// </summary>
    private int BuildingPropertyIndex => (int)(IsRoomDetectionEnabled
        ? IsSpaceDetectionEnabled ? BuildingProperty.Both : BuildingProperty.Room
        : IsSpaceDetectionEnabled ? BuildingProperty.Space : BuildingProperty.None);
}
