namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// Members take 0 to 5 in order; inserting one shifts later values.
    /// </summary>
    public enum GridViewControlsEnum
    {
        NameFilter,
        NameFilterText,
        ParameterTypeFilter,
        ParameterGroupFilter,
        BindingOptionFilter,
        ParameterKindFilter
    }
}
