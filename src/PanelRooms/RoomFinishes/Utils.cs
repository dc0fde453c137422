using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelRooms.RoomFinishes;

public static class Utils
{
    /// <summary>
    /// The list is passed by ref, so the callee may replace the caller's list rather than only fill
    /// it.
    /// </summary>
    public static bool GetSelectionButton(ref List<Element> selectedElements)
    {
        return true;
    }

    public static void GetPreSelectedElements(ref List<Element> selectedElements)
    {
    }
}
