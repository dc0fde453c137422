using System.Windows.Controls;
using RevitTools.Internal.UI;

namespace RevitTools.Internal;

/// <summary>
/// Elements that can refresh their image and localised text in place.
/// </summary>
public interface IStructure
{
    void UpdateImage();
    void UpdateImage(IconSet iconSet);
    void UpdateLocalization();
}
