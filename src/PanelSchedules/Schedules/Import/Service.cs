using Autodesk.Revit.UI;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class Service
    {
        #region Methods
        /// <summary>
        /// A second entry point that runs the same import on the active document.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            ImportManager importManager = new ImportManager(uiApplication.ActiveUIDocument.Document);
            importManager.Import();
        }
        #endregion
    }
}
