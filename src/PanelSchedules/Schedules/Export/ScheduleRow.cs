using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using OfficeOpenXml;
using RevitTools.Helpers;
using RevitTools.Helpers.Converter;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// One schedule row: a cell per visible field plus optional identity cells, written into one
    /// worksheet row.
    /// </summary>
    public class ScheduleRow
    {
        public RowData RowData;
        private ScheduleItem SourceItem;
        private List<Cell> Cells;


        public int ExcelNumber
        { get { return GetExcelRowNumber(scheduleData.ImportExpected); } }

        public bool IsElementRow
        {
            get
            {
                if (Cells == null) return false;
                // A row counts as an element row once it holds any non-text cell.
                return Cells.Any(c => !(c is TextCell));
            }
        }


        public ScheduleData scheduleData
        { get { return RowData.ScheduleData; } }



        public ScheduleRow(RowData rowData)
        {
            InitializeProperties(rowData);
        }
        /// <summary>
        /// Shares the cell objects with the source row. A null source leaves Cells null.
        /// </summary>
        public ScheduleRow(ScheduleRow scheduleRow)
        {
            if (scheduleRow == null) return;

            InitializeProperties(scheduleRow);
        }
        private void InitializeProperties(RowData rowData)
        {
            this.RowData = rowData;


            InitializeColumns();
        }
        private void InitializeProperties(ScheduleRow scheduleRow)
        {
            RowData = scheduleRow.RowData;
            SourceItem = scheduleRow.SourceItem;


            InitializeColumns(scheduleRow);
        }
        private void InitializeColumns()
        {
            Cells = new List<Cell>();


            var schedule = RowData.ScheduleData.ViewSchedule;
            var definition = schedule.Definition;


            // col counts only visible fields, so hidden ones leave no gap: visible fields 1, 3, 4
            // become cells 1, 2, 3.
            for (int index = 0, col = 0; index < definition.GetFieldCount(); index++)
            {
                var field = definition.GetField(index);
                if (field.IsHidden) continue;


                col++;

                var cellData = new CellData() { ScheduleData = RowData.ScheduleData, RowNumber = RowData.Number, CellNumber = col };
                // Cells start out holding the field name.
                cellData.Value = field.GetName();


                // Fields whose name contains "non" become text cells; all others become parameter
                // cells.
                if (field.GetName().Contains("non"))
                    Cells.Add(new TextCell(cellData));
                else
                {
                    var cell = new ParameterCell(cellData);


                    Cells.Add(cell);
                }
            }



            // Must run after the field cells exist, since it inserts at positions 0 and 1.
            AddIdentityColumns();
        }

        private void InitializeColumns(ScheduleRow scheduleRow)
        {
            Cells = new List<Cell>();


            foreach (var cell in scheduleRow.Cells)
            {
                Cells.Add(cell); // no copy of the cell on 06.06.2017 
            }
        }


        /// <summary>
        /// With import expected, row 0 maps to -1; otherwise the row number is unchanged.
        /// </summary>
        private int GetExcelRowNumber(bool importExpected)
        {
            int rowShift = 0;


            if (importExpected)
            {
                if (RowData.Number == 0) return -1;
            }

            return RowData.Number + rowShift;
        }




        public void AddRow(ExcelWorksheet worksheet, ExportOptions options)
        {
            bool importExpected = options.ImportExpected;



            int exportRowNumber = ExcelNumber;

            // Sheet rows sit three below the export row number, e.g. export row 2 goes to sheet
            // row 5.
            int excelRowNumber = exportRowNumber + 3;


            foreach (var cell in Cells)
            {
                // external object are not supported
                if (options.ImportExpected && cell.ParameterId == null) continue;

                int cellNumber = cell.CellNumber;


                // Uses the cell's own number, not GetExcelCellNumber. With item identity, field
                // cells go two columns right, after the Name and Category cells at index 0 and 1.
                int excelCellNumber = scheduleData.ItemsIdentity && Cells.IndexOf(cell) > 1 ? cellNumber + 2 : cellNumber;
                ExcelRange excelCell = worksheet.Cells[excelRowNumber, excelCellNumber];


                cell.SetValue(excelCell, exportRowNumber, excelCellNumber, options.HighlightEditable);
            }
        }


        /// <summary>
        /// Only with ItemsIdentity. It inserts a Name cell at index 0 and a Category text cell at
        /// 1, numbered 1 and 2. Field cells keep their CellNumber 1, 2, and so on, which also
        /// names their schedule column; AddRow writes them two columns further right.
        /// </summary>
        public void AddIdentityColumns()
        {
            if (scheduleData.ItemsIdentity == false) return;


            int index = 0;
            CellData cellData;
            Cell cell;
            ParameterCell parameterCell;

            #region ItemName

            index = 0;
            cellData = new CellData() { ScheduleData = RowData.ScheduleData, RowNumber = RowData.Number, CellNumber = index + 1, Value = "Name", Identity = true };


            parameterCell = new ParameterCell(cellData);
            // Takes whatever SourceItem holds now; from the RowData constructor it is still null.
            parameterCell.SetSourceItem(SourceItem);

            Cells.Insert(index, parameterCell);

            #endregion

            #region ItemCategory


            index = 1;
            cellData = new CellData() { ScheduleData = RowData.ScheduleData, RowNumber = RowData.Number, CellNumber = index + 1, Value = "Category", Identity = true };

            cell = new TextCell(cellData);
            Cells.Insert(index, cell);


            #endregion
        }




        /// <summary>
        /// Marks the table as one whose rows carry their identity, so cells take no column shift.
        /// </summary>
        public void AddIdentitficationRow()
        {
            RowData.ScheduleData.RowsIdentity = true;
        }

        public string GetString(int index)
        {
            return RowData.ScheduleData.GetCellText(RowData.Number, index);
        }

        /// <summary>
        /// Finds the element the row shows and writes its id and group number into the row.
        /// </summary>
        public void SetIdentifier(ScheduleItems scheduleItems)
        {
            var element = RowData.ScheduleData.TryGetElement(RowData.Number);
            if (element == null) return;

            SourceItem = scheduleItems.GetBasedOn(element.Id) ?? new ScheduleItem(element);
            RowData.Identity = element.Id.IntegerValue.ToString();
            RowData.GroupNumber = element.GetParameterByName(element.Document, Constants.GroupNumber)?.AsString();

            foreach (var parameterCell in Cells.OfType<ParameterCell>())
                parameterCell.SetSourceItem(SourceItem);
        }

        public void GetSourceElement(ScheduleItems scheduleItems)
        {
            // The first cell's value is the lookup key, so the Name cell must sit at index 0.
            string uniqueId = Cells[0].FormatedValue as string;

            var scheduleItem = scheduleItems.GetByName(uniqueId, true);
            if (scheduleItem == null) return;


            foreach (var cell in Cells)
            {
                var parameterCell = cell as ParameterCell;
                if (parameterCell == null) continue;



                parameterCell.SetSourceItem(scheduleItem);
            }
        }

        public void SourceItemChanged()
        {
            foreach (var cell in Cells)
            {
                var parameterCell = cell as ParameterCell;
                if (parameterCell == null) continue;
            }
        }




        public void AdjustColumns(ExcelWorksheet worksheet, bool importExpected)
        {
            // Only editable cells size their columns, on row ExcelNumber plus two.
            foreach (var cell in Cells.Where(c => c.IsEditable))
            {
                cell.AdjustColumn(worksheet, ExcelNumber + 2, importExpected);
            }
        }
    }
}
