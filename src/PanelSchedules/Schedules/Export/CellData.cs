using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class CellData
    {
        public ScheduleData ScheduleData;

        public CellData()
        {
        }

        public CellData(ScheduleData scheduleData, int rowNumber, int cellNumber)
        {
            ScheduleData = scheduleData;
            RowNumber = rowNumber;
            CellNumber = cellNumber;
            Value = scheduleData.GetCellText(rowNumber, cellNumber);
        }


        public int RowNumber;
        public int CellNumber;
        public bool Identity;

        public string Value;

        /// <summary>
        /// Debug text, e.g. cell 2 of row 5 holding "A" gives "2/5  A".
        /// </summary>
        public string CellText
        { get { return string.Concat(CellNumber, "/", RowNumber, "  ", Value); } }
    }
}
