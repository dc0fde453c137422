using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public static class ElementUtils
    {
        public static void GetPreSelectedElements(ref List<Element> selectedElements)
        {
            
        }

        /// <summary>
        /// The list is taken by ref, so the caller's variable may be replaced, not only filled.
        /// </summary>
        public static bool GetSelectedElements(ref List<Element> selectedElements)
        {
            return true;
        }
    }
}
