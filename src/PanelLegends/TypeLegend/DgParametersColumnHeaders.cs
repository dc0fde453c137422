namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// The column indexes of the parameter grid, in the order the designer adds its columns. The
    /// displayed value is shown in the text column with the value.
    /// </summary>
    public enum DgParametersColumnHeaders
    {
        Check = 0,
        Order = 1,
        DisplayName = 2,
        Value = 3,
        DisplayValue = 3,
        Width = 4,
        Grouping = 5,
        ID = 6
    }
}
