namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Single is 0, so an unset value is Single rather than Unknown.
    /// </summary>
    public enum DoorType
    {
        Single,
        Double,
        Unknown
    }
}
