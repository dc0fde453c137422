/*
 * Accepts every element and every reference, so as a pick filter it excludes nothing.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    public class PreSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element element) => true;

        public bool AllowReference(Reference refer, XYZ point) => true;
    }
}
