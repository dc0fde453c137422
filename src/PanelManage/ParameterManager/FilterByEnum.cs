namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// ParameterGroup is 0, so an unset field holds it.
    /// </summary>
    public enum FilterByEnum
    {
        ParameterGroup,
        ParameterType
    }
}
