using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace RevitTools.PanelViews.ResetGraphicsOverride
{
    public static class ElementUtils
    {
        /// <summary>
        /// Pick an pre-selected elements by user
        /// </summary>
        /// <returns></returns>
        public static List<Element> GetPreSelectedElements()
        {
            var elements = new List<Element>();
            foreach (var id in Service.UIDocument.Selection.GetElementIds())
            {
                elements.Add(Service.Document.GetElement(id));
            }
            return elements;
        }
    }
}
