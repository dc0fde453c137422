using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.Core.Revit
{
    public static class GeometryService
    {
        /// <summary>
        /// The ducts, pipes and other MEP curves among the elements selected in the active document.
        /// </summary>
        public static List<MEPCurve> GetSelectedElements()
        {
            Document document = Context.ActiveDocument;
            return Selection.Selection.GetSelectedElements(Context.ActiveUIDocument)
                .Select(document.GetElement)
                .OfType<MEPCurve>()
                .ToList();
        }
    }
}
