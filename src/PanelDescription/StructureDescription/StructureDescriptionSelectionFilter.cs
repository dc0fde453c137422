using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;


namespace RevitTools.PanelDescription.StructureDescription
{
    public class StructureDescriptionSelectionFilter : ISelectionFilter
    {
        /// <summary>
        /// ISelectionFilter interface implementation
        /// </summary>
        public bool AllowElement(Element elem)
        {
            // Walls, floors, roofs and ceilings: the elements whose type has layers.
            return elem is HostObject;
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
