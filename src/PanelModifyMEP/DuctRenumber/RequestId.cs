namespace RevitTools.PanelModifyMEP.DuctRenumber
{
    /// <summary>
    /// None is 0, so an unset request field holds None.
    /// </summary>
    public enum RequestId
    {
        None,
        GetSelection,
        RenumberOKSelected,
        DuctRenumberFormElementPick
    }
}
