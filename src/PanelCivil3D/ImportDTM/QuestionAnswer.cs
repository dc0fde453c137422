using Autodesk.Revit.UI;
using System.Windows.Forms;
using RpTiFQF3dqN5Y2APV9M;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    public static class QuestionAnswer
    {
        static QuestionAnswer()
        {
            // Runs once, before the first call to any member here; a validation failure surfaces
            // as a type initialization error on that call.
            LicenseManager.Validate(typeof(QuestionAnswer));
        }

        public static bool CreateInterfaces()
        {
            return true;
        }

        public static bool UpdateSurface()
        {
            return true;
        }


        public static bool RememberSourceFilePath()
        {
            return true;
        }

        public static void XMLOriginCheckFailed()
        {
        }
    }
}
