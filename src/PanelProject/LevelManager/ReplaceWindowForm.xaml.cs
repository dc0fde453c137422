using System.Windows;

using Ixsato.Licence.Database;
using Line = Autodesk.Revit.DB.Line;
using System.Windows.Controls;
using Autodesk.Revit.UI;
using System.ComponentModel;
using Autodesk.Revit.DB;
using RevitTools.Helper;

namespace RevitTools.PanelProject.LevelManager
{
    [LicenseProvider(typeof(LicenceProvider))]
    public partial class ReplaceWindowForm : Window
    {
        static ReplaceWindowForm()
        {
            // Runs once, before the first instance; a failed validation throws, so every later
            // construction of this window fails too.
            LicenseManager.Validate(typeof(ReplaceWindowForm));
        }

        private Document Document;

        public ReplaceWindowForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both lists offer the document's levels.
        /// </summary>
        public ReplaceWindowForm(Document document) : this()
        {
            Document = document;
            CbOldLevel.ItemsSource = Service.GetLevels(document);
            CbNewLevel.ItemsSource = Service.GetLevels(document);
        }

        /// <summary>
        /// Bound by name from the XAML Click attribute; renaming requires matching the XAML. The
        /// first level is replaced by the second on the elements that use it.
        /// </summary>
        private void OkButton(object sender, RoutedEventArgs e)
        {
            if (CbOldLevel.SelectedItem is Level oldLevel && CbNewLevel.SelectedItem is Level newLevel && oldLevel.Id != newLevel.Id)
                Service.ReplaceLevel(Document, oldLevel, newLevel);
            this.Close();
        }

    }
}
