/*
 * Builds the save dialog for DWG output, proposing a file name made from the active document's
 * title, an underscore and the current time formatted by GetFormated.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RevitTools.PanelCivil3D.GeometryExport
{
    public static class Utils
    {
        public static void AttachToDialogEvent()
        {
        }

        public static void DetachDialogEvent()
        {
        }

        private static void OnDialogBoxShowing(object sender, DialogBoxShowingEventArgs e)
		{
        }

        /// <summary>
        /// Asks for a DWG file, named after the document and the time by default.
        /// </summary>
        public static SaveFileDialog GetSaveFileDialog()
        {
            // With AddExtension and DefaultExt both set, a name typed without an extension, such
            // as Site, comes back as Site.dwg.
            return new SaveFileDialog
            {
                Title = Localization.SaveDialogTitle,
                Filter = Localization.SaveDialogFilter,
                DefaultExt = "dwg",
                AddExtension = true,
                FileName = Service.Document.Title + "_" + System.DateTime.Now.GetFormated()
            };
        }
    }
}
