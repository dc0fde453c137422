namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Left is 0, so an unset swing reads as Left, not Invalid.
    /// </summary>
    public enum DoorSwing
    {
        Left,
        Right,
        Invalid
    }
}
