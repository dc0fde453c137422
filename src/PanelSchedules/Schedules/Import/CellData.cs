namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class CellData
    {
        #region Fields
        public ExcelData ExcelData;
        /// <summary>
        /// Worksheet row and column, 1-based as EPPlus cell indexes expect.
        /// </summary>
        public int RowNumber;
        public int ColumnNumber;
        #endregion
    }
}
