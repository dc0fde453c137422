using System.Collections.ObjectModel;
using System.Linq;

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
        private ScheduleCollection _collection;
        private ControlsManager _controlsManager;
        private bool _highlightEditableChecked;
        private bool _importExpectedChecked;
        private bool _toFilesChecked;

        public ScheduleCollection Collection { get { return _collection; } set { _collection = value; NotifyPropertyChanged(); } }
        public ControlsManager ControlsManager { get { return _controlsManager; } set { _controlsManager = value; NotifyPropertyChanged(); } }
        public bool HighlightEditableChecked { get { return _highlightEditableChecked; } set { _highlightEditableChecked = value; NotifyPropertyChanged(); } }
        public bool ImportExpectedChecked { get { return _importExpectedChecked; } set { _importExpectedChecked = value; NotifyPropertyChanged(); } }
        public bool ToFilesChecked { get { return _toFilesChecked; } set { _toFilesChecked = value; NotifyPropertyChanged(); } }
        public bool AllSchedulesChecked { get { return Collection.Schedules.All(s => s.IsChecked); } set { Collection.CheckSchedules(value); NotifyPropertyChanged(); } }

        public VM_Schedules(Document document)
        {
            InitializeProperties(document);
            InitializeOptions();
        }

        private void InitializeProperties(Document document)
        {
            Collection = new ScheduleCollection(document);
            ControlsManager = new ControlsManager(Collection);
        }

        /// <summary>
        /// By default the export keeps what the import reads back, highlights the editable cells and
        /// writes all schedules into one file.
        /// </summary>
        private void InitializeOptions()
        {
            HighlightEditableChecked = true;
            ImportExpectedChecked = true;
            ToFilesChecked = false;
        }

        public void ExportSchedules()
        {
            ControlsManager.ActivateProcess();

            Collection.ExportSchedules(new ExportOptions()
            {
                ControlsManager = ControlsManager,
                HighlightEditable = HighlightEditableChecked,
                ImportExpected = ImportExpectedChecked,
                ToFiles = ToFilesChecked
            });

            ControlsManager.CloseProcess();
        }

        public void SaveOptions()
        {
        }
    }
}
