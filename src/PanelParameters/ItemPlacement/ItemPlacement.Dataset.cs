using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ItemPlacement;

[LicenseProvider(typeof(LicenseProvider))]
public static class Dataset
{
    /// <summary>
    /// The true argument inverts the filter, so it passes every category except these three;
    /// GetElements uses it when no category is chosen.
    /// </summary>
    public static ElementMulticategoryFilter CategoryFilter = new(new List<BuiltInCategory>
    {
        BuiltInCategory.OST_Viewers,
        BuiltInCategory.OST_StairsRailingBaluster,
        BuiltInCategory.OST_DetailComponents
    }, true);

    /// <summary>
    /// Also inverted: it passes everything but sketch lines, constraints and stairs.
    /// </summary>
    public static ElementMulticategoryFilter GroupElementFilter = new(new List<BuiltInCategory>
    {
        BuiltInCategory.OST_SketchLines,
        BuiltInCategory.OST_Constraints,
        BuiltInCategory.OST_Stairs
    }, true);
}
