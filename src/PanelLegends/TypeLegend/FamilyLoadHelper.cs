using System;
using System.IO;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// Loads a family file from the add-in's folder into the document.
    /// </summary>
    public class FamilyLoadHelper : IDisposable
    {
        private readonly Document document;

        public FamilyLoadHelper(Document document)
        {
            this.document = document;
        }

        /// <summary>
        /// Loads familyName.rfa from the folder, in its own transaction unless one is open; the
        /// assembly path and the registry subkey say where the add-in stands and are not needed
        /// to find the file. Returns whether the family was loaded.
        /// </summary>
        public bool FamilyLoader_LoadFromEnvironment(string assemblyPath, string folder, string familyName, string subkey)
        {
            string file = Path.Combine(folder, familyName + ".rfa");
            if (!File.Exists(file))
                return false;
            if (document.IsModifiable)
                return document.LoadFamily(file);
            using (Transaction t = new Transaction(document, "Load " + familyName))
            {
                t.Start();
                bool loaded = document.LoadFamily(file);
                t.Commit();
                return loaded;
            }
        }

        public void Dispose()
        {
        }
    }
}
