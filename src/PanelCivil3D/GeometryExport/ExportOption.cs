using System.Text.Json;
using System.Windows;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Revit.DB;
using RevitTools.PanelCivil3D.GeometryExport.DataMembers;
using RevitTools.Toolkit;
using Level = Autodesk.Revit.DB.Level;

namespace RevitTools.PanelCivil3D.GeometryExport;

/// <summary>
/// None is last, with value 2. The default value is Elements.
/// </summary>
public enum ExportOption
{
    Elements,
    Categories,
    None
}
