using Autodesk.Revit.UI;
using RpTiFQF3dqN5Y2APV9M;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public class Service
    {
        static Service()
        {
            // Runs before Start is first called; if validation fails, Start throws.
            LicenseManager.Validate(typeof(Service));
        }

        public static void Start(UIDocument uIDocument)
        {
        }

       
    }
}
