#region NameSpaces
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
#endregion

namespace RevitTools.PanelText.TextAlignment
{
    public class SelectionFilterFirst : ISelectionFilter
    {
        /// <summary>
        /// Revit calls this per hovered element; true allows the pick, false refuses.
        /// </summary>
        public bool AllowElement(Element elem)
        {
            return elem is TextNote || elem is IndependentTag || elem is DetailCurve;
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }
}
