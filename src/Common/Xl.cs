using System.Linq;
using OfficeOpenXml;

namespace RevitTools.Helpers.Converter
{
    /// <summary>
    /// Sizes worksheet columns to the text of a cell.
    /// </summary>
    public static class Xl
    {
        public static void AdjustColumn(ExcelRange cell)
        {
            cell.AutoFitColumns();
        }

        /// <summary>
        /// For text of several lines: the column takes the width of the longest line.
        /// </summary>
        public static void AdjustFirstColumn(ExcelRange cell)
        {
            var lines = (cell.Text ?? string.Empty).Split('\n');
            var column = cell.Worksheet.Column(cell.Start.Column);
            column.Width = System.Math.Max(column.Width, lines.Max(l => l.Length) + 2);
        }
    }
}
