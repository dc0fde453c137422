using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Autodesk.Revit.DB;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    /// <summary>
    /// The family catalogue: its categories, the families of the chosen category and the types of the
    /// chosen family. Insert copies the checked types from the catalogue project into the project.
    /// </summary>
    public class FamilyManagerForm : Form
    {
        private readonly Document document;
        private readonly Document catalogue;
        private readonly ListBox lbCategories = new ListBox { Dock = DockStyle.Left, Width = 200 };
        private readonly ListBox lbFamilies = new ListBox { Dock = DockStyle.Left, Width = 250 };
        private readonly CheckedListBox clbSymbols = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Button btnInsert = new Button { Dock = DockStyle.Bottom };

        public FamilyManager Manager { get; }

        /// <summary>
        /// Reads the catalogue file; the project file it names (beside it) holds the families' types.
        /// </summary>
        public FamilyManagerForm(Document document, string file)
        {
            this.document = document;
            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            Manager = new FamilyManager(this, xml, Path.GetDirectoryName(file), file, null, blank: false);
            // The project file is named in the catalogue XML under URL_API/Optionen/ProjektDatei.
            // The path is taken relative to the catalogue's folder.
            string project = xml.SelectSingleNode("URL_API/Optionen/ProjektDatei")?.InnerText;
            // The catalogue project stays open for the form's life: the listed types are read from
            // it, and Insert copies them from it.
            catalogue = document.Application.OpenDocumentFile(Path.Combine(Path.GetDirectoryName(file), project ?? ""));

            Text = Localization.ApplicationTitle;
            Width = 900;
            Height = 500;
            btnInsert.Text = Localization.ButtonInsertTitle;
            lbCategories.DisplayMember = "Name";
            lbFamilies.DisplayMember = "Name";
            clbSymbols.DisplayMember = "Name";
            // Docked controls are laid out in reverse order of adding: the button along the
            // bottom, categories on the left, families beside them, and the types filling the
            // rest.
            Controls.Add(clbSymbols);
            Controls.Add(lbFamilies);
            Controls.Add(lbCategories);
            Controls.Add(btnInsert);
            lbCategories.SelectedIndexChanged += (s, e) => ShowFamilies();
            lbFamilies.SelectedIndexChanged += (s, e) => ShowSymbols();
            // The form closes after the insert even when no type was checked.
            btnInsert.Click += (s, e) => { Insert(); Close(); };
            // This is set after the handlers are attached, so the selection the binding makes also
            // fills the families list.
            lbCategories.DataSource = Manager.Categories;
        }

        private void ShowFamilies()
        {
            Category category = lbCategories.SelectedItem as Category;
            // With no category selected, the family list is unbound and shows nothing.
            lbFamilies.DataSource = category?.Families.Select(f => f.Details).ToList();
        }

        private void ShowSymbols()
        {
            // The list is cleared first, so a previous family's types never stay when the new
            // selection is not a family.
            clbSymbols.Items.Clear();
            if (!(lbFamilies.SelectedItem is RfaDetails family))
                return;
            FamilyInfo info = new FamilyInfo { Doc = catalogue, Info = family.Name };
            // Every type of the family in the catalogue is offered; the filter keeps all.
            foreach (FamilySymbol symbol in Handler.GetSymbols(catalogue, info.Info, e => true))
                clbSymbols.Items.Add(new FamilySymbolInfo(info, symbol));
        }

        /// <summary>
        /// Copies the checked types into the project in one transaction; gives the types made there.
        /// </summary>
        public List<FamilySymbol> Insert()
        {
            List<FamilySymbol> loaded = new List<FamilySymbol>();
            using (Transaction transaction = new Transaction(document, Localization.StatusTextAddToProject))
            {
                transaction.Start();
                foreach (FamilySymbolInfo symbol in clbSymbols.CheckedItems)
                {
                    FamilySymbol copy = symbol.LoadSymbol(document);
                    // Types that did not load are left out of the result, and the transaction
                    // still commits the rest.
                    if (copy != null)
                        loaded.Add(copy);
                }
                transaction.Commit();
            }
            return loaded;
        }
    }
}
