using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using RevitTools.Dialogs;
using RevitTools.Settings;
using RevitTools.Toolkit;

namespace RevitTools.PanelDimensions.DimensionTextMover;

/// <summary>
/// Invalid is last, with value 2. The default value is LeftToRight, not Invalid.
/// </summary>
public enum DrawType
{
    LeftToRight,
    RightToLeft,
    Invalid
}

public enum UpdateProgress
{
    Standard,
    BySet
}
