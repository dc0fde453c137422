using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    /// <summary>
    /// Selection filter that accepts every element and every reference.
    /// </summary>
    public class SelectDuct : ISelectionFilter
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
