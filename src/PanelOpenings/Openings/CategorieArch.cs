namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Members take 0 to 10 in order; Vse is the default.
    /// </summary>
    public enum CategorieArch
    {
        Vse,
        Wall,
        Ceiling,
        Floor,
        RoofBase,
        Stairs,
        OST_Columns,
        OST_StructuralColumns,
        OST_StructuralFraming,
        OST_StructuralFoundation,
        OST_GenericModel
    }
}
