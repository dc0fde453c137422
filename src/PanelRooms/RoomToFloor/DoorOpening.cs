namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// IntoRoom is 0, so an unset value reads as IntoRoom, not Invalid.
    /// </summary>
    public enum DoorOpening
    {
        IntoRoom,
        OutOfRoom,
        Invalid
    }
}
