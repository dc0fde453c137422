using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public static class ElementUtils
    {
        public static void GetPreSelectedElements(ref List<Element> selectedElements)
        {
            selectedElements = Service.UIDocument.Selection.GetElementIds().Select(Service.Document.GetElement).ToList();
        }

        /// <summary>
        /// The list is taken by ref, so the caller's variable may be replaced, not only filled. A
        /// cancelled pick keeps the list and returns false.
        /// </summary>
        public static bool GetSelectedElements(ref List<Element> selectedElements)
        {
            try
            {
                selectedElements = Service.UIDocument.Selection.PickObjects(ObjectType.Element)
                    .Select(reference => Service.Document.GetElement(reference.ElementId)).ToList();
                return true;
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return false;
            }
        }
    }
}
