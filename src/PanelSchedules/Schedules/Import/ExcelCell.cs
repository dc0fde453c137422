using Autodesk.Revit.DB;
using RevitTools.Helpers;


namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// Imports one worksheet cell into the parameter named by its column header.
    /// </summary>
    public class ExcelCell
    {
        #region Fields
        private CellData CellData;
        private ParameterData Parameter;
        private string ParameterId;
        private object Value;
        #endregion

        public string AsString => Value.ToString();

        public bool IsValid => Value != null;

        #region Constructors
        public ExcelCell(CellData cellData, Element element)
        {
            InitializeProperties(cellData, element);
        }
        #endregion

        #region Methods
        private void InitializeProperties(CellData cellData, Element element)
        {
            CellData = cellData;
            GetParameter(element);
        }
        /// <summary>
        /// The header row cell of the same column names the parameter; the id string is kept as
        /// returned and used only if it parses as an integer.
        /// </summary>
        private void GetParameter(Element element)
        {
            // Get column header
            var header = CellData.ExcelData.ExcelRowHeader.Cells[CellData.ColumnNumber];

            // Get cell value
            var value = header.Value;

            // Get parameter data
            Parameter = new ParameterData(element);
            ParameterId = Parameter.Get(value);
        }
        public ImportResultItem SetValue(ScheduleItem scheduleItem, OverrideWatcher watcher)
        {
            // Get cell
            var cell = CellData.ExcelData.Worksheet.Cells[CellData.RowNumber, CellData.ColumnNumber];

            // In the case that there is no value in the cell or no parameter for the column, there is nothing to set
            if (string.IsNullOrWhiteSpace(cell.Text) || !int.TryParse(ParameterId, out int parameterId))
                return null;

            // cell.Text is the formatted display text, so values are written as they appear in
            // Excel.
            var result = scheduleItem.SetParameter(watcher, new ElementId(parameterId), cell.Text);
            // Value is set only on success, so IsValid tells whether this cell was written.
            if (result.OperationResult)
                Value = cell.Text;

            // For example "Sheet1 : B4 No match for value: x".
            if (result.Message != null)
            {
                string address = $"{CellData.ExcelData.Worksheet.Name} : {cell.Address}";
                result.Message = $"{address} {result.Message}";
            }

            return result;
        }
        #endregion
    }
}
