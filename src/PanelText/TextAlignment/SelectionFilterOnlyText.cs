#region NameSpaces
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
#endregion

namespace RevitTools.PanelText.TextAlignment
{
    public class SelectionFilterOnlyText : ISelectionFilter
    {
        /// <summary>
        /// Revit asks this per candidate element; returning false makes it unpickable.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            return elem is TextNote;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {

            return true;
        }
    }
}
