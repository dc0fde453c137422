using RevitTools.Internal;
namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// Stored checkbox states for the schedule export options.
    /// </summary>
    public class SchedulesData : FeatureStore
    {
        public bool ImportExpectedChecked;
        public bool HighlightEditableChecked;
        public bool ToFilesChecked;




        public SchedulesData()
        {
            InitializeProperties();
        }
        private void InitializeProperties()
        {
        }
    }
}
