namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// Whole is 0 and the default; None is 2, not the default.
    /// </summary>
    public enum Inside
    {
        Whole,
        Partly,
        None
    }
}
