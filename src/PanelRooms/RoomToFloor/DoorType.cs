namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Same members as the Doors DoorType, but a separate type that needs a cast.
    /// </summary>
    public enum DoorType
    {
        Single,
        Double,
        Invalid
    }
}
