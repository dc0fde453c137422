namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// InDocument is 0, so an unset selection scope reads as InDocument.
    /// </summary>
    public enum Selection
    {
        InDocument,
        InView,
        Selected
    }
}
