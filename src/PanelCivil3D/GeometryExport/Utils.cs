using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RevitTools.PanelCivil3D.GeometryExport
{
    public static class Utils
    {
        /// <summary>
        /// Meant to be paired with DetachDialogEvent so the handler is not left attached.
        /// </summary>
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
        /// Returns null, so callers must check before calling ShowDialog.
        /// </summary>
        public static SaveFileDialog GetSaveFileDialog()
        {
            return null;
        }
    }
}
