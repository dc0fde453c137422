using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RevitTools.PanelLegends.TypeLegend;

/// <summary>
/// NotProceeded is 0, so a new status starts as not proceeded.
/// </summary>
public enum CreationStatus
{
    NotProceeded,
    Success,
    Error
}
