using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Lets the user pick only the openings: family instances and soffits.
    /// </summary>
    public class RoomOpeningFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem is FamilyInstance || elem is Soffit;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
