using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.Core.Selection
{
    public static class Selection
    {
        /// <summary>
        /// The ids of the elements selected in the document.
        /// </summary>
        public static List<ElementId> GetSelectedElements(UIDocument uiDocument)
        {
            return uiDocument.Selection.GetElementIds().ToList();
        }
    }
}
