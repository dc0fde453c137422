using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using Ixsato.Licence.UI.WPF;
using System.ComponentModel;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public static class ElementUtils
    {
        static ElementUtils()
        {
            LicenseManager.Validate(typeof(ElementUtils));
        }

        /// <summary>
        /// Returns the current selection without elements that have no category.
        /// </summary>
        public static List<Element> GetPreSelectedElements()
        {
            List<Element> preSelectedElements = new List<Element>();

            foreach (ElementId elementId in App.thisApp.uiApp.ActiveUIDocument.Selection.GetElementIds())
            {
                Element element = App.thisApp.uiApp.ActiveUIDocument.Document.GetElement(elementId);

                if (element.Category != null)
                {
                    preSelectedElements.Add(element);
                }
            }
            return preSelectedElements;
        }

        /// <summary>
        /// The category name is passed as the pick prompt, and elements of other categories are
        /// dropped by comparing category ids. Any exception, including OperationCanceledException
        /// when the user cancels, is swallowed and gives an empty list.
        /// </summary>
        public static List<Element> GetSelectedElements(BuiltInCategory requiredCategory)
        {
            List<Element> selectedElements = new List<Element>();

            try
            {
                foreach (Element element in App.thisApp.uiApp.ActiveUIDocument.Selection
                    .PickElementsByRectangle(requiredCategory.ToString()))
                {
                    if (element.Category != null && element.Category.Id.IntegerValue == (int)requiredCategory)
                    {
                        selectedElements.Add(element);
                    }
                }
            }
            catch{}
            
            return selectedElements;
        }
    }
}
