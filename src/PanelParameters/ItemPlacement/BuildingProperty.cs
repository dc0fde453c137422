namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// Room is 0 and the default; None is last, value 3.
    /// </summary>
    public enum BuildingProperty
    {
        Room,
        Space,
        Both,
        None
    }
}
