namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// None is 0, the default. Members take values by position, so inserting one renumbers every
    /// member after it.
    /// </summary>
    public enum ActionID
    {
        None,
        InsertRequest,
        InsertOtvor,
        Delete,
        UpdateInformation,
        InsertOtvorAll,
        InsertRequestAll,
        MergeALl,
        UpdateVyskaSirka,
        UpdatePrumer,
        UpdateOdsazeni,
        UpdatePozarniUcpavka,
        Validate,
        UnMerge,
        DeleteRequests,
        DeleteElements,
        DeleteFromProjectInfo,
        FindChangedGeometry,
        UpdatePozarniUcpavkaName,
        SetSectionBox,
        MergeSelected,
        MergeRequestSelected,
        LoadFamily
    }
}
