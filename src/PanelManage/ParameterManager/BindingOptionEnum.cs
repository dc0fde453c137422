namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// Instance is 0, so an unset value reads as Instance, not Invalid.
    /// </summary>
    public enum BindingOptionEnum
    {
        Instance,
        Type,
        Invalid,
        None
    }
}
