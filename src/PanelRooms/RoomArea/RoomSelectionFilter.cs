using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Accepts every element and reference, so picks are not limited to rooms.
    /// </summary>
    public class RoomSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return true;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
