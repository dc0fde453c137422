namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// Parameter is 0, so an unset source reads as Parameter.
    /// </summary>
    public enum Source
    {
        Parameter,
        Material
    }
}
