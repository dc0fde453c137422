namespace RevitTools.PanelParametersMEP.Leveler
{
    /// <summary>
    /// The kind of MEP element whose level is changed, which sets the level parameter it uses.
    /// </summary>
    public enum RuleType
    {
        Duct,
        FabricationDuct,
        FlexDuct,
        FlexPipe,
        Pipe,
        FabricationPipe
    }
}
