using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using RevitTools.PanelDescription.ArrowInStairs.Properties;

namespace RevitTools.PanelDescription.StructureDescription
{
    public class StructureDescriptionSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// ISelectionFilter interface implementation
        /// </summary>
        public bool AllowElement(Element elem)
        {
            // Every element passes, whatever its category.
            return true;
        }
        /// <summary>
        /// ISelectionFilter interface implementation
        /// </summary>

        public bool AllowReference(Reference reference, XYZ position)
        {
            // Every reference passes, including faces and edges, at any picked point.
            return true;
        }
    }
}
