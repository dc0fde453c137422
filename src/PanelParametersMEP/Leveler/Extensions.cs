using Autodesk.Revit.UI;
using System.Linq;

using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public static class Extensions
    {
        /// <summary>
        /// The centre of the element's bounding box; null for an element without one.
        /// ActualPosition takes whatever this returns, null included.
        /// </summary>
        public static XYZ GetLocationPotint(this Element element)
        {
            return element.get_BoundingBox(null)?.GetLocation();
        }

        public static XYZ GetLocation(this BoundingBoxXYZ boundingBox)
        {
            return (boundingBox.Min + boundingBox.Max) * 0.5;
        }
        
        public static Element GetGroupByName(this Document document, string name)
        {
            return new FilteredElementCollector(document).OfClass(typeof(Group)).FirstOrDefault(g => g.Name == name);
        }

        /// <summary>
        /// The first of the level parameters in Dataset that the element has. A null result makes
        /// the CustomElement constructor throw.
        /// </summary>
        public static Parameter GetLevelParameter(this Element element)
        {
            return Dataset.LevelBuiltInParameters.Select(element.get_Parameter).FirstOrDefault(p => p != null);
        }
    }
}
