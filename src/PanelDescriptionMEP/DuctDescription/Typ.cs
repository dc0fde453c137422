using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;

namespace RevitTools.PanelDescriptionMEP.DuctDescription;

/// <summary>
/// Hranaty is 0, so an unset Typ reads as Hranaty.
/// </summary>
public enum Typ
{
    Hranaty,
    Kruhovy
}
