namespace RevitTools.PanelSchedules.CopyColumns
{
    public class CopyData
    {
        public ScheduleData ScheduleData;
        public Field Source;
        public Field Target;
        /// <summary>
        /// Int fields start at zero until set, and zero is also a valid column index.
        /// </summary>
        public int SourceIndex;
        public int TargetIndex;
        public Validator Validator;
        public ControlsManager ControlsManager;

        public CopyData(ScheduleData scheduleData, Field source, Field target)
        {
        }

        private void InitializeProperties(ScheduleData scheduleData, Field source, Field target)
        {
        }

        private void FindIndexes()
        {
        }

        public bool IsValidSourceParameter(Autodesk.Revit.DB.Parameter sourceParameter)
        {
            return true;
        }
    }
}
