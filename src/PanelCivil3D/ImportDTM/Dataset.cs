using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System.Collections.Generic;
using RpTiFQF3dqN5Y2APV9M;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public static class Dataset
    {
        public static ElementClassFilter Filter;
        public static List<string> Parameters;
        public static BuiltInCategory TopographyCategory;

        static Dataset()
        {
            // Validation runs before any field is set; if it throws, the type fails to initialize
            // and every later access to Dataset throws.
            LicenseManager.Validate(typeof(Dataset));
            Filter = new ElementClassFilter(typeof(TopographySurface));
            Parameters = new List<string>() { Localization.ParamType, Localization.ParamCut, Localization.ParamFill, Localization.ParamNet, Localization.ParamLayers };
            TopographyCategory = (BuiltInCategory)(-2001079);
        }
    }
}
