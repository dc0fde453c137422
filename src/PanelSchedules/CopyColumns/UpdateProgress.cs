namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// Standard is 0, the value of an unset field; BySet is 1.
    /// </summary>
    public enum UpdateProgress
    {
        Standard,
        BySet
    }
}
