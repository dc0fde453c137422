namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// LeftSide is 0, so an unset swing reads as LeftSide, not Unknown.
    /// </summary>
    public enum DoorSwing
    {
        LeftSide,
        RightSide,
        Unknown
    }
}
