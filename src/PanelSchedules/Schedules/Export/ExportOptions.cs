using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class ExportOptions
    {
        public ControlsManager ControlsManager;


        public bool HighlightEditable;
        public bool ToFiles;

        /// <summary>
        /// Set for re-import; cells without a parameter id are then skipped.
        /// </summary>
        public bool ImportExpected;
    }
}
