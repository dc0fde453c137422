using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelProject.LevelManager
{
    public static class Service
    {
        /// <summary>
        /// The levels of the document by elevation.
        /// </summary>
        public static List<Level> GetLevels(Document document)
        {
            return new FilteredElementCollector(document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
        }

        /// <summary>
        /// Every element whose writable level parameter holds the old level gets the new one, in
        /// one transaction. Returns the elements changed.
        /// </summary>
        public static List<Element> ReplaceLevel(Document document, Level oldLevel, Level newLevel)
        {
            List<Element> changed = new List<Element>();
            using (Transaction transaction = new Transaction(document, "Replace level"))
            {
                transaction.Start();
                foreach (Element element in new FilteredElementCollector(document).WhereElementIsNotElementType())
                {
                    bool replaced = false;
                    foreach (Parameter parameter in element.Parameters)
                    {
                        if (parameter.StorageType == StorageType.ElementId && !parameter.IsReadOnly && parameter.AsElementId() == oldLevel.Id)
                            replaced |= parameter.Set(newLevel.Id);
                    }
                    if (replaced) changed.Add(element);
                }
                transaction.Commit();
            }
            return changed;
        }
    }
}
