using System.Windows;

using Ixsato.Licence.Database;
using Line = Autodesk.Revit.DB.Line;
using System.Windows.Controls;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Mechanical;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Ixsato.Licence.Services.Common;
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

        public ReplaceWindowForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bound by name from the XAML Click attribute; renaming requires matching the XAML.
        /// </summary>
        private void OkButton(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
