namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// Name is 0 and the default; None is 3, not the default.
    /// </summary>
    public enum RoomTextProperty
    {
        Name,
        Number,
        Both,
        None
    }
}
