namespace RevitTools.PanelModifyMEP.DuctSplitter
{
    /// <summary>
    /// Standard is 0, so it is the value of an unset field.
    /// </summary>
    public enum UpdateProgress
    {
        Standard,
        BySet
    }
}
