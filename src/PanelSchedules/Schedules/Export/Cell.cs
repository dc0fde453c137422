using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using RevitTools.Helpers;
using RevitTools.Helpers.Converter;

#pragma warning disable CS0618

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// Base cell of an exported schedule row. It writes its value, lock state and fill into one
    /// Excel cell, and subclasses override the value, editability and column.
    /// </summary>
    public class Cell
    {
        protected CellData CellData;

        public Document Document
        { get { return CellData.ScheduleData.Document; } }


        public virtual object FormatedValue
        { get { return CellData.Value ?? string.Empty; } }

        public virtual bool IsEditable
        { get; set; }

        public virtual string Color
        { get; }

        public virtual string ParameterId
        { get { return null; } }

        public int ExcelCellNumber
        { get { return GetExcelCellNumber(CellData.ScheduleData.ImportExpected); } }

        public int CellNumber
        { get { return CellData.CellNumber; } }


        public Cell(CellData cellData)
        {
            CellData = cellData;
            // Plain cells start editable; subclasses may compute editability instead.
            IsEditable = true;
        }

        /// <summary>
        /// When neither identity flag is set, columns shift one right, e.g. cell 3 lands in Excel
        /// column 4. Otherwise the cell number is used unchanged.
        /// </summary>
        public virtual int GetExcelCellNumber(bool importExpected)
        {
            int cellNumberShift = 0;
            if (CellData.ScheduleData.ItemsIdentity)
                cellNumberShift = 0;
            else if (CellData.ScheduleData.RowsIdentity)
                cellNumberShift = 0;
            else
                cellNumberShift = 1;


            return CellNumber + cellNumberShift;
        }

        public virtual void SetValue(ExcelRange excelCell, int rowNumber, int excelColum, bool highlightEditable)
        {
            excelCell.Value = FormatedValue;
            // Only editable cells stay unlocked, so sheet protection leaves just those writable.
            excelCell.Style.Locked = (IsEditable == false);
            if (IsEditable) excelCell.Style.Fill.PatternType = ExcelFillStyle.Solid;

            if (highlightEditable && IsEditable)
                excelCell.Style.Fill.BackgroundColor.SetColor(Properties.Settings.Default.EditableColor);

            // Runs after the editable color, so unlocked cells of a linked document show the
            // linked color instead.
            if (Document.IsLinked && !excelCell.Style.Locked)
                excelCell.Style.Fill.BackgroundColor.SetColor(Properties.Settings.Default.LinkedColor);
        }

        public virtual void AdjustColumn(ExcelWorksheet workSheet, int rowNumber, bool importExpected)
        {
            int excelRowNumber = CellData.RowNumber;
            // RowNumber -1 means no fixed row, so the caller's row plus one is used.
            if (CellData.RowNumber == -1) excelRowNumber = rowNumber + 1;


            int excelCellNumber = GetExcelCellNumber(importExpected);
            var cell = workSheet.Cells[excelRowNumber, excelCellNumber];

            Xl.AdjustColumn(cell);
        }


    }



}
