using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitTools.Dialogs;
using RevitTools.Settings;
using RevitTools.Toolkit;

namespace RevitTools.PanelDescriptionMEP.DuctAnnotation;

/// <summary>
/// Separate from RevitTools.Internal.RequestId. None is 0 and is the default.
/// </summary>
public enum RequestId
{
    None,
    RunMainProcess,
    DeleteSymbols
}
