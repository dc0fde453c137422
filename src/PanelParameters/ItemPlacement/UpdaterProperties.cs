namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// Per-document choices for the source the updater reads (rooms, spaces or both) and the text
    /// it writes.
    /// </summary>
    public class UpdaterProperties
    {
        public BuildingProperty BuildingProperty;
        public RoomTextProperty RoomTextProperty;

        public string RoomParameterName;
        public string SpaceParameterName;
    }
}
