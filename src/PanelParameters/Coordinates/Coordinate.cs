namespace RevitTools.PanelParameters.Coordinates
{
    /// <summary>
    /// X, Y and Z are 0 to 2; None is 3, not the default.
    /// </summary>
    public enum Coordinate
    {
        X,
        Y,
        Z,
        None
    }
}
