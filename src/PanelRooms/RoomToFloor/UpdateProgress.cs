namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Separate from the other UpdateProgress enums; converting between them needs a cast.
    /// </summary>
    public enum UpdateProgress
    {
        Standard,
        BySet
    }
}
