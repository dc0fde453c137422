using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Ixsato.Licence;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using System.ComponentModel;
using Application = System.Windows.Forms.Application;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    [LicenseProvider(typeof(LicenseProviderEx))]
    public class FamilySymbolInfo
    {
        public ElementId ID { get; private set; }
        public string Name { get; set; }
        public string CategoryName { get; private set; }
        public Bitmap PreviewImage { get; private set; }
        public FamilyInfo Family { get; private set; }

        static FamilySymbolInfo()
        {
            LicenseManager.Validate(typeof(FamilySymbolInfo));
        }

        public FamilySymbolInfo(FamilyInfo info, FamilySymbol symbol)
        {
            // Pumps UI messages so the form stays responsive while many types are read.
            Application.DoEvents();
            try
            {
                Family = info;
                // Types without an "Element_ID" parameter get an invalid ID, and LoadSymbol
                // returns null for them.
                ID = symbol.LookupParameter("Element_ID") != null ? new ElementId(symbol.Id.IntegerValue) : ElementId.InvalidElementId;
                Name = symbol.Name;
                CategoryName = symbol.Category != null ? symbol.Category.Name : "";
                PreviewImage = Handler.GetImage(symbol, new Size(160, 80));
                Application.DoEvents();
            }
            catch
            {
            }
        }

        public FamilySymbol LoadSymbol(Document doc)
        {
            Application.DoEvents();
            if (ID == ElementId.InvalidElementId)
                return null;
            Document familyDocument = Family.Doc;
            CopyPasteOptions options = new CopyPasteOptions();
            // Types with the same name in the target are overwritten instead of duplicated.
            options.SetDuplicateTypeNamesHandler(new OverwriteTypeHandler());
            // Modifies doc, so the caller must have a transaction open on it. The copy has an id of
            // its own in doc.
            ICollection<ElementId> copied = ElementTransformUtils.CopyElements(familyDocument, new List<ElementId> { ID }, doc, Transform.Identity, options);
            Application.DoEvents();
            return Handler.GetSymbols(doc, Family.Info, e => copied.Contains(e.Id)).Last();
        }

        /// <summary>
        /// LoadSymbol needs ID and Family, so call this only after the last load.
        /// </summary>
        public void Dispose()
        {
            ID = null;
            CategoryName = null;
            PreviewImage = null;
            Family = null;
        }
    }
}
