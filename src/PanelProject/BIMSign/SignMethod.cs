namespace RevitTools.PanelProject.BIMSign
{
    /// <summary>
    /// Lines is 0, so an unset method reads as Lines.
    /// </summary>
    public enum SignMethod
    {
        Lines,
        Material
    }
}
