namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Success is 0, so an unset result reads as Success, not Invalid.
    /// </summary>
    public enum ResultFlag
    {
        Success,
        Partly,
        Fail,
        Invalid
    }
}
