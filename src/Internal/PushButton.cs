using System.ComponentModel;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;

namespace RevitTools.Internal;

[LicenseProvider(typeof(PayLicenseProvider))]
public class PushButton : Button
{
    /// <summary>
    /// Validated with its own type, so the licence must cover PushButton itself, not only Button.
    /// </summary>
    static PushButton()
    {
        LicenseManager.Validate(typeof(PushButton));
    }

    private void InitializeProperties(string itemPattern)
    {
    }

    public bool Add(RibbonPanel owner)
    {
        return true;
    }

    public bool Add(PulldownButton owner)
    {
        return true;
    }
}
