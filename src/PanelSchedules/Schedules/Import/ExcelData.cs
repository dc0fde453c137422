using Autodesk.Revit.DB;
using OfficeOpenXml;
using RevitTools.Helpers;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// Sheet layout (as the export writes it): row 1 holds the column headers, which name the
        /// parameters; the rows below hold one schedule row each, with the element id in
        /// ExcelIdentityColumn and the group number in ExcelGroupColumn.
        /// </summary>
        public ExcelWorksheet ExcelRowValue => Worksheet;
        public ExcelHeader ExcelRowHeader;
        public ExcelPoint ExcelStartPoint;
        public ExcelPoint ExcelEndPoint;
        public ElementId SharedParameterId;
        public List<ExcelRow> ExcelRows;

        public ExcelData(ExcelWorksheet worksheet)
        {
            Worksheet = worksheet;
        }

        public ExcelData(ExcelWorksheet worksheet, ScheduleData scheduleData) : this(worksheet)
        {
            ExcelStartPoint = new ExcelPoint { Row = HeaderRow + 1, Col = Dataset.ExcelIdentityColumn };
            ExcelEndPoint = new ExcelPoint { Row = EndRow, Col = EndColumn };
            ExcelRowHeader = new ExcelHeader();
            for (int column = ExcelStartPoint.Col; column <= ExcelEndPoint.Col; column++)
                ExcelRowHeader.Cells[column] = Worksheet.Cells[HeaderRow, column];

            // The group number goes back into the shared parameter of that name; InvalidElementId
            // when the schedule's elements have none.
            SharedParameterId = scheduleData.ScheduleItems
                .Select(i => i.Element.GetParameterByName(i.Element.Document, Constants.GroupNumber)?.Id)
                .FirstOrDefault(id => id != null) ?? ElementId.InvalidElementId;

            ExcelRows = new List<ExcelRow>();
            for (int row = ExcelStartPoint.Row; row <= ExcelEndPoint.Row; row++)
                ExcelRows.Add(new ExcelRow(row, this, scheduleData));
        }

        public const int HeaderRow = 1;

        public object GetValue(int row, int column)
        {
            return Worksheet.Cells[row, column].Value;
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

    /// <summary>
    /// The header cells of a sheet, by column number.
    /// </summary>
    public class ExcelHeader
    {
        public Dictionary<int, ExcelRange> Cells = new Dictionary<int, ExcelRange>();
    }

    /// <summary>
    /// A cell position, 1-based as EPPlus counts.
    /// </summary>
    public class ExcelPoint
    {
        public int Row;
        public int Col;
    }
}
