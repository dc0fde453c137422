using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.Common
{
    /// <summary>
    /// The elements the user has selected in the active document.
    /// </summary>
    public class Selection
    {
        public Selection(UIDocument uiDocument)
        {
            UIDocument = uiDocument;
            Document = uiDocument.Document;
        }

        public UIDocument UIDocument { get; }
        public Document Document { get; }

        /// <summary>
        /// The selected elements, in the order of the selection.
        /// </summary>
        /// <returns></returns>
        public List<Element> GetElements()
        {
            return UIDocument.Selection.GetElementIds().Select(Document.GetElement).Where(e => e != null).ToList();
        }
    }
}
