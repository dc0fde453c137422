using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelViews.ViewDuplicate
{
    /// <summary>
    /// The family and type names of the document's family types, once each.
    /// </summary>
    public static class Selection
    {
        public static List<string> GetFamilyNamesFilter(Document document)
        {
            // Order follows the collector; the list is not sorted.
            return new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Select(s => s.FamilyName).Distinct().ToList();
        }

        public static List<string> GetFamilyTypeNamesFilter(Document document)
        {
            // Type names repeat across families, so same-named types of different families become
            // one entry.
            return new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Select(s => s.Name).Distinct().ToList();
        }
    }
}
