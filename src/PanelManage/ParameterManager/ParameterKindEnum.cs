namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// SharedParameter is 0, so an unset value reads as shared, not Invalid.
    /// </summary>
    public enum ParameterKindEnum
    {
        SharedParameter,
        ProjectParameter,
        Invalid,
        Parameter
    }
}
