using Autodesk.Revit.UI;

using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelParametersMEP.Leveler
{
    public static class Extensions
    {
        /// <summary>
        /// ActualPosition takes whatever this returns, null included.
        /// </summary>
        public static XYZ GetLocationPotint(this Element element)
        {
            return null;
        }

        public static XYZ GetLocation(this BoundingBoxXYZ boundingBox)
        {
            return null;
        }
        
        public static Element GetGroupByName(this Document document, string name)
        {
            return null;
        }

        /// <summary>
        /// A null result makes the CustomElement constructor throw.
        /// </summary>
        public static Parameter GetLevelParameter(this Element element)
        {
            return null;
        }
    }
}
