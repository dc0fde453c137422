using System.Collections.Generic;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;

namespace RevitTools.Internal;

/// <summary>
/// Elements that can refresh their image and localised text in place.
/// </summary>
public interface IStructure
{
    string Name { get; }
    List<IStructure> Structures { get; }
    RibbonItemData RibbonItemData { get; }
    void UpdateImages();
    void UpdateImages(IconSet iconSet);
    void UpdateLocalization();
}
