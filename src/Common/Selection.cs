using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.Common
{
    /// <summary>
    /// The elements the user has selected in the active document, which a view model reads and sets.
    /// </summary>
    public class Selection
    {
        public Selection(UIApplication uiApplication, string name) : this(uiApplication.ActiveUIDocument)
        {
            Name = name;
        }

        public Selection(UIDocument uiDocument)
        {
            UIDocument = uiDocument;
            Document = uiDocument.Document;
        }

        public UIDocument UIDocument { get; }
        public Document Document { get; }

        public string Name { get; }

        /// <summary>
        /// The number of selected elements.
        /// </summary>
        public int Count => GetElementIds().Count;

        public ICollection<ElementId> GetElementIds()
        {
            return UIDocument.Selection.GetElementIds();
        }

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
