namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// The name filter chosen in the parameter list, read by the group rows of the add dialog.
    /// </summary>
    public static class GridViewManager
    {
        public static string NameFilter = DictNames.NameFilterAll;
    }

    public static class DictNames
    {
        public static string NameFilterAll => Localization.CbFilterAll;
    }
}
