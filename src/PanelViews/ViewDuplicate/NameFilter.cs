namespace RevitTools.PanelViews.ViewDuplicate
{
    /// <summary>
    /// Same members and order as NameFilterEnum, so equal values mean equal options.
    /// </summary>
    public enum NameFilter
    {
        All,
        BeginWith,
        EndWith,
        Equal,
        Contains,
        NotContains
    }
}
