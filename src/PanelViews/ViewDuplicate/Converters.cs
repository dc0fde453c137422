using Autodesk.Revit.DB;

using RevitTools;

namespace RevitTools.PanelViews.ViewDuplicate
{
    static public class Converters
    {
        /// <summary>
        /// Returns null for every input, so callers must expect no filter.
        /// </summary>
        static public NameFilter ConvertToNameFilter(string value)
        {
            NameFilter a = null;
            return a;
        }
        static public string ConvertToString(NameFilter value)
        {
            return null;
        }
    }
}
