namespace RevitTools.PanelModifyMEP.DuctSplitter
{
    /// <summary>
    /// None is 0; First to Sixth take 1 to 6 in order.
    /// </summary>
    public enum SplittingMethodEnum
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth
    }
}
