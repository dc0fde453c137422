using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// The Revit application the tool works in, set when the command starts; the static helpers and
/// the form read its document and selection.
/// </summary>
public static class ActiveContext
{
    public static UIApplication Application { get; set; }

    public static UIDocument ActiveUIDocument => Application.ActiveUIDocument;

    public static Document ActiveDocument => ActiveUIDocument.Document;
}
