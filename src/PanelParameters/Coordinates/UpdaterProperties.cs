using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// Carries the dialog's choices to the updater. GlobalParameters may be null; the updater then
/// fills in the defaults.
/// </summary>
[LicenseProvider(typeof(AddinLicenseProvider))]
public class UpdaterProperties
{
    public DefaultPoint DefaultPoint;
    public Dictionary<Coordinate, string> GlobalParameters;
    public Dictionary<Coordinate, string> LocalParameters;

    static UpdaterProperties()
    {
        LicenseManager.Validate(typeof(UpdaterProperties));
    }
}
