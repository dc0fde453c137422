namespace RevitTools.PanelParameters.Coordinates
{
    /// <summary>
    /// Global is 0 and thus the default, not None.
    /// </summary>
    public enum DefaultPoint
    {
        Global,
        Local,
        Both,
        None
    }
}
