using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// Pick filter for Revit selection calls; it decides per element and per reference.
/// </summary>
public class RoomSelectionFilter : ISelectionFilter
{
    public bool AllowElement(Element element)
    {
        return true;
    }

    public bool AllowReference(Reference refer, XYZ point)
    {
        return true;
    }
}
