using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Static class for utilities and auxiliar methods.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Obtiene un lista con todos los niveles del proyecto.
        /// </summary>
        /// <returns>Lista de niveles en revit.</returns>
        public static List<Level> GetProjectLevels()
        {
            // Returns the levels of the document the helper returns, sorted lowest Elevation
            // first.
            FilteredElementCollector collector = new FilteredElementCollector(Database.Semantic.Document.GetActiveAsReturned())
                .OfCategory(BuiltInCategory.OST_Levels)
                .OfClass(typeof(Level));

            return collector.Cast<Level>().OrderBy(x => x.Elevation).ToList();
        }
    }
}
