using System.Collections.ObjectModel;

using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// SchedulesForm.xaml binds Collection, HighlightEditableChecked, ImportExpectedChecked,
    /// ToFilesChecked and AllSchedulesChecked by name; renaming any of them breaks its binding
    /// without a compile error.
    /// </summary>
    public class VM_Schedules : Common.DataContext
    {
        public ScheduleCollection Collection { get { return null; } set { } }
        public ControlsManager ControlsManager { get { return null; } set { } }
        public bool HighlightEditableChecked { get { return true; } set { } }
        public bool ImportExpectedChecked { get { return true; } set { } }
        public bool ToFilesChecked { get { return true; } set { } }
        public bool AllSchedulesChecked { get { return true; } set { } }

        public VM_Schedules(Document document)
        {
        }

        private void InitializeProperties(Document document)
        {
        }

        private void InitializeOptions()
        {
        }

        public void ExportSchedules()
        {
        }

        public void SaveOptions()
        {
        }
    }
}
