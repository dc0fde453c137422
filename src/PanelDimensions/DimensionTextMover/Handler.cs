using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelDimensions.DimensionTextMover;

/// <summary>
/// The default value is LeftToRight, not Invalid. Reference, DoubleWitness and Line are how DimensionGeometry
/// draws a dimension.
/// </summary>
public enum DrawType
{
    LeftToRight,
    RightToLeft,
    Invalid,
    Reference,
    DoubleWitness,
    Line
}

public enum UpdateProgressMode
{
    Standard,
    BySet
}
