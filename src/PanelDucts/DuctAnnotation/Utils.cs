using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Interop;
using MessageBox = System.Windows.MessageBox;
using Autodesk.Revit.Attributes;
using SW = System.Windows;
using SWM = System.Windows.Media;
using B = Autodesk.Revit.DB;
using System.ComponentModel;
using Ixsato.Licence.UI.WPF;
using System.Resources;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public static class Utils
    {
        static Utils()
        {
            LicenseManager.Validate(typeof(Utils));
        }

        // check whether the symbol is set up in settings    
        public static void CheckForDefaultSymbol()
        {
            if (Settings.DefaultSymbol == null)
            {
                MessageBox.Show("No Symbol selected in settings!");
            };
        }
    }
}
