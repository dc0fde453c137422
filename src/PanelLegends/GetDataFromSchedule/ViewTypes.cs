using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using ElementId = Autodesk.Revit.DB.ElementId;

namespace RevitTools.PanelLegends.GetDataFromSchedule;

/// <summary>
/// All values are negative, so default(ViewTypes), which is 0, matches no member.
/// </summary>
public enum ViewTypes
{
    FloorPlan = -8,
    Front = -7,
    Back = -6
}
