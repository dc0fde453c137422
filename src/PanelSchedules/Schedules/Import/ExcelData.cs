using OfficeOpenXml;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class ExcelData
    {
        /// <summary>
        /// Returns 0 when the sheet or its Dimension is null (an empty sheet), so loops over rows
        /// and columns do not run.
        /// </summary>
        public int EndRow => Worksheet?.Dimension?.End.Row ?? 0;
        public int EndColumn => Worksheet?.Dimension?.End.Column ?? 0;
        public ExcelWorksheet Worksheet;

        public ExcelData(ExcelWorksheet worksheet)
        {
            Worksheet = worksheet;
        }

        public object GetValue(int row, int column)
        {
            return Worksheet[row, column].Value;
        }

        /// <summary>
        /// Hiding only zeroes the identity column. Showing restores the identity and group columns
        /// to 8.43, Excel's default width, but only if they are at 0.
        /// </summary>
        public void HideColumns(bool value)
        {
            if (value)
            {
                Worksheet.Column(Dataset.ExcelIdentityColumn).Width = 0;
            }
            else
            {
                if (Worksheet.Column(Dataset.ExcelIdentityColumn).Width == 0) Worksheet.Column(Dataset.ExcelIdentityColumn).Width = 8.43;
                if (Worksheet.Column(Dataset.ExcelGroupColumn).Width == 0) Worksheet.Column(Dataset.ExcelGroupColumn).Width = 8.43;
            }
        }
    }
}
