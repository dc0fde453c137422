namespace RevitTools.PanelRooms.RoomFinishes;

public class MemoryCube
{

    public string SeparatorValue;
    /// <summary>
    /// Always a tab, whatever SeparatorValue holds.
    /// </summary>
    public string Separator => "\t";

    public Selection Selection;

    public bool WallsChecked;

    public bool FloorsChecked;

    public bool CeilingsChecked;

    public Source Source;

    public Item SelectedItem;
}
