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

        /// <summary>
        /// Asks whether the existing surface is removed and replaced by the imported one.
        /// </summary>
        public static bool UpdateSurface()
        {
            return TaskDialog.Show(Localization.ToolTitle, Localization.RemoveSurfaceFormContent, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes;
        }


        /// <summary>
        /// Asks whether the chosen file is remembered for the next import.
        /// </summary>
        public static bool RememberSourceFilePath()
        {
            return TaskDialog.Show(Localization.ToolTitle, Localization.RememberPathFormContent, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No) == TaskDialogResult.Yes;
        }

        /// <summary>
        /// Tells that the file is not a terrain export this tool reads.
        /// </summary>
        public static void XMLOriginCheckFailed()
        {
            TaskDialog.Show(Localization.ToolTitle, Localization.XMLOriginCheckFalse);
        }
    }
}
