#region NameSpaces
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
#endregion

namespace RevitTools.PanelText.TextAlignment
{
    public class SelectionFilterOnlyTags : ISelectionFilter
    {
        /// <summary>
        /// Returning true lets the user pick the element; false blocks picking it.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            return elem is IndependentTag;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {

            return true;
        }
    }
}
