using System.ComponentModel;
using Autodesk.Windows;
using RevitTools.Internal.UI;
using ComponentManager = Autodesk.Windows.ComponentManager;

namespace RevitTools.Internal;

[LicenseProvider(typeof(PayLicenseProvider))]
public class StackedButton : Button
{
    static StackedButton()
    {
        LicenseManager.Validate(typeof(StackedButton));
    }

    /// <summary>
    /// Private and non-virtual, so it is not an override and subclasses cannot replace it.
    /// </summary>
    private void UpdateImage(System.Windows.Media.Imaging.BitmapImage image)
    {
    }

    public override void UpdateImages()
    {
    }

    /// <summary>
    /// Overrides the base icon-set update for stacked items.
    /// </summary>
    public override void UpdateImages(IconSet iconSet)
    {
    }

    public override void ChangeImage(System.Windows.Media.Imaging.BitmapImage image)
    {
    }
}
