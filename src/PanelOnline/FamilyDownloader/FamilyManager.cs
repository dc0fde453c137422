using System;
using System.Collections.Generic;
using Ixsato.Licence;
using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Linq;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    /// <summary>
    /// The static constructor validates the licence once, before first use; if validation throws,
    /// the type cannot be used for the rest of the process.
    /// </summary>
    [LicenseProvider(typeof(LicenseProviderEx))]
    public class FamilyManager
    {
        private FamilyManagerForm managerForm;

        public FamilyManagerForm ManagerForm => managerForm;

        public string Language { get; private set; }

        public string OperationFile { get; private set; }

        public XmlDocument Xml { get; private set; }

        public List<Category> Categories { get; private set; }

        public string OperatingFolder { get; private set; }

        public List<RfaFamily> Families { get; private set; }

        static FamilyManager()
        {
            LicenseManager.Validate(typeof(FamilyManager));
        }

        public FamilyManager(
          FamilyManagerForm form,
          XmlDocument doc,
          string operatingfolder,
          string file,
          string language,
          bool blank)
        {
            managerForm = form;
            Xml = doc;
            OperatingFolder = operatingfolder;
            OperationFile = file;
            Language = language;
            // Create discards the passed document and starts an empty catalogue; Load reads
            // categories and families from the passed document.
            if (blank)
                Create();
            else
                Load();
            SortCategories();
        }

        public void Create()
        {
            Categories = new List<Category>();
            Xml = new XmlDocument();
            // Builds URL_API with an empty Dateien and an Optionen holding Sprache and
            // ProjektDatei, the element paths Load reads back.
            XmlElement rootElement = Xml.CreateElement("URL_API");
            rootElement.AppendChild(Xml.CreateElement("Dateien"));
            XmlElement optionsElement = Xml.CreateElement("Optionen");
            optionsElement.AppendChild(Xml.CreateTextNode("Options"));
            XmlElement languageElement = Xml.CreateElement("Sprache");
            languageElement.AppendChild(Xml.CreateTextNode(Language));
            optionsElement.AppendChild(languageElement);
            XmlElement projectFileElement = Xml.CreateElement("ProjektDatei");
            string extension = Path.GetExtension(OperationFile);
            // Stores only the file name with its extension, e.g. "C:\p\cat.xml" becomes "cat.xml".
            projectFileElement.AppendChild(Xml.CreateTextNode(Path.GetFileNameWithoutExtension(OperationFile) + extension));
            optionsElement.AppendChild(projectFileElement);
            rootElement.AppendChild(optionsElement);
            Xml.AppendChild(rootElement);
        }

        public void Load()
        {
            XmlElement languageElement = (XmlElement)Xml.SelectSingleNode("URL_API/Optionen/Sprache");
            // Falls back to "DE" when the Sprache element or its text is missing.
            Language = languageElement == null || languageElement.FirstChild == null ? "DE" : languageElement.FirstChild.Value;
            Categories = new List<Category>();
            Dictionary<string, Category> categoriesByName = new Dictionary<string, Category>();
            foreach (XmlElement projektNode in Xml.SelectNodes("//URL_API/Dateien/GeladeneProjekte/Projekt"))
            {
                // Throws if a Projekt has no Kategorie text.
                Category category = new Category(projektNode.SelectSingleNode("Kategorie").FirstChild.Value, managerForm);
                Categories.Add(category);
                // A second Projekt with the same category name makes Add throw.
                categoriesByName.Add(category.Details.Name, category);
                foreach (XmlNode familyNode in projektNode.SelectNodes("Familienliste/Familie"))
                {
                    RfaFamily rfaFamily = new RfaFamily(familyNode.SelectSingleNode("ELCOM_Link").FirstChild.Value, familyNode.SelectSingleNode("Objekt_ID").FirstChild.Value, Language, lazyLoad: true);
                    // A family goes to the category named by its own details if that category is
                    // already loaded, otherwise to the Projekt it is listed under.
                    if (categoriesByName.Keys.Contains(rfaFamily.Details.Category))
                        categoriesByName[rfaFamily.Details.Category].Families.Add(rfaFamily);
                    else
                        category.Families.Add(rfaFamily);
                }
            }
            SortCategories();
        }

        public void Save() => Xml.Save(OperationFile);

        public void CheckFolders(RfaFamily family)
        {
            // A missing folder leaves Local unchanged.
            if (!Directory.Exists(OperatingFolder))
                return;
            string[] fileSystemEntries = Directory.GetFileSystemEntries(OperatingFolder);
            family.Local = false;
            foreach (string path in fileSystemEntries)
            {
                // Only subfolders count, and the name must equal ELCOM exactly, case included.
                if ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    if (Path.GetFileName(path) == family.Details.ELCOM)
                    {
                        family.Local = true;
                        break;
                    }
                }
            }
        }

        public RfaFamily AddFamily(string file)
        {
            RfaFamily rfaFamily = new RfaFamily(file, null, Language, true);
            // Categories starting with "99_" never match directly; families without a category or
            // match go to the first "99_" one.
            Category matchingCategory = rfaFamily.Details.Category == null ? null : Categories.Where(p => !p.Name.StartsWith("99_")).Where(p => p.Details.Name == rfaFamily.Details.Category).FirstOrDefault();
            if (matchingCategory != null)
            {
                matchingCategory.Families.Add(rfaFamily);
            }
            else
            {
                Category surpriseCategory = Categories.Where(p => p.Name.StartsWith("99_")).FirstOrDefault();
                if (surpriseCategory == null)
                {
                    // Named from the current count, e.g. three categories give "3.99_Surprise". It
                    // is appended unsorted.
                    surpriseCategory = new Category(Categories.Count + ".99_Surprise", managerForm);
                    Categories.Add(surpriseCategory);
                }
                surpriseCategory.Families.Add(rfaFamily);
            }
            return rfaFamily;
        }

        /// <summary>
        /// Replaces the list, so references to the old list keep the old order.
        /// </summary>
        public void SortCategories() => Categories = Categories.OrderBy(p => p.Sort).ThenBy(p => p.Details.Name).ToList();
    }
}
