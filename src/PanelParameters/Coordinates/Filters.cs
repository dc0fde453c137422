using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

[LicenseProvider(typeof(AddinLicenseProvider))]
public static class Filters
{
    /// <summary>
    /// Built once, on first use of Filters; later runtime edits of Dataset.Categories do not reach
    /// it.
    /// </summary>
    public static ElementMulticategoryFilter CategoryFilter = new ElementMulticategoryFilter(Dataset.Categories);

    static Filters()
    {
        LicenseManager.Validate(typeof(Filters));
    }
}
