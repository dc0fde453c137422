using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelDescription.ArrowInStairs
{
    public class StairsFilter : ISelectionFilter
    {
        /// <summary>
        /// ISelectionFilter interface implementation
        /// </summary>
        public bool AllowElement(Element elem)
        {
            // Every element passes, whatever its category, so the picked element is not checked
            // here.
            return true;
        }
        /// <summary>
        /// ISelectionFilter interface implementation
        /// </summary>

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
