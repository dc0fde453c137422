namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Unknown is 0, the default. Duct members hold 1 to 12, pipe 13 to 24, conduit and cable tray
    /// 25 to 28.
    /// </summary>
    public enum ElementType
    {
        Unknown,
        DuctCap,
        DuctCross,
        DuctEndCap,
        DuctFlange,
        DuctElbow,
        DuctFlex,
        DuctMultiPort,
        DuctStraight,
        DuctTransition,
        DuctTee,
        DuctUnion,
        DuctAccessory,
        PipeCap,
        PipeCross,
        PipeEndCap,
        PipeFlange,
        PipeElbow,
        PipeFlex,
        PipeMultiPort,
        PipeStraight,
        PipeTransition,
        PipeTee,
        PipeUnion,
        PipeAccessory,
        ConduitStraight,
        ConduitFitting,
        CableTrayStraight,
        CableTrayFitting
    }
}
