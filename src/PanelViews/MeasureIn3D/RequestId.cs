namespace RevitTools.PanelViews.MeasureIn3D
{
    /// <summary>
    /// None is 0, so an unset request holds None rather than a pick.
    /// </summary>
    public enum RequestId
    {
        None,
        PickPoints,
        PickEdge
    }
}
