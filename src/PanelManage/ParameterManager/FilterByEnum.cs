namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// ByGroupAssociation is 0, so an unset field holds it.
    /// </summary>
    public enum FilterByEnum
    {
        ByGroupAssociation,
        ByDataType
    }
}
