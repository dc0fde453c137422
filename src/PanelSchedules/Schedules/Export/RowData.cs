using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// A row's position in a schedule export; row 0 maps to -1 when import is expected.
    /// </summary>
    public class RowData
    {
        public ScheduleData ScheduleData;
        public int Number;
    }
}
