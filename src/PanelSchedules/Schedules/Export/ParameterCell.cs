using System;
using Autodesk.Revit.DB;
using OfficeOpenXml;
using System.Drawing;
using RevitTools.Helpers;
using RevitTools.Helpers.Converter;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public partial class ParameterCell : Cell
    {
        private ElementId SourceParameter;
        private ScheduleItem SourceItem;
        private ParameterData ParameterData;
        private ImageData ImageData;


        /// <summary>
        /// A parameter id counts only when it is set and is not InvalidElementId.
        /// </summary>
        private bool IsValid
        { get { return SourceParameter != null && SourceParameter != ElementId.InvalidElementId; } }

        public bool IsImage
        { get { return ImageData != null && ImageData.IsValid; } }



        /// <summary>
        /// The cell's parameter is the one its schedule column shows.
        /// </summary>
        public ParameterCell(CellData cellData) : base(cellData)
        {
            SourceParameter = cellData.Identity ? null : cellData.ScheduleData.GetCellParameter(cellData.RowNumber, cellData.CellNumber - 1);
        }

        public override string ParameterId
        {
            get
            {
                if (IsValid == false) return null;

                return SourceParameter.ToString();
            }
        }

        public override bool IsEditable
        {
            get
            {
                if (IsValid == false) return false;
                if (SourceItem == null) return false;
                if (SourceItem.Element == null) return false;


                // Re-fetches the element by id from its own document; if that fails, the cell is
                // read-only.
                var element = SourceItem.Element.GetDocument().GetElement(SourceItem.Element.Id);
                if (element == null) return false;

                var parameter = element.get_Parameter(SourceParameter);
                if (parameter == null) return false;


                // Only writable string parameters are editable; numbers, ids and read-only values
                // are exported locked.
                return StorageType.String.Equals(parameter.StorageType) && (parameter.IsReadOnly == false);
            }
        }

        public override string Color
        { get { return IsEditable ? "Parameter" : "ReadOnly"; } }


        /// <summary>
        /// Reading this assigns ParameterData, which SetValue and AdjustColumn check first. Until
        /// it has been read once, they fall back to the plain value.
        /// </summary>
        public override object FormatedValue
        {
            get
            {
                if (IsValid == false) return CellData.Value;
                if (SourceItem == null) return CellData.Value;


                ParameterData = new ParameterData(CellData, SourceItem);
                if (ParameterData.IsValid == false) return CellData.Value;

                return ParameterData.FormatedValue;
            }
        }





        public void SetSourceItem(ScheduleItem sourceItem)
        {
            SourceItem = sourceItem;
        }


        public override void SetValue(ExcelRange excelCell, int rowNumber, int excelColum, bool highlightEditable)
        {
            base.SetValue(excelCell, rowNumber, excelColum, highlightEditable);


            // Without valid parameter data, the plain value written by the base stays.
            if (SourceItem == null || ParameterData == null || ParameterData.IsValid == false)
                return;


            // HERE WE ASSIGN THE CONTENT OF THE CELL
            excelCell.Value = FormatedValue;



            bool importExpected = CellData.ScheduleData.ImportExpected;

            // For re-import, data rows get a formula on column A at rowNumber, e.g. 5 gives A5,
            // and the literal is cleared first (setting a value clears a formula). Row 0 and
            // existing formulas are left alone.
            if (importExpected && string.IsNullOrEmpty(excelCell.Formula) && rowNumber > 0)
            {
                excelCell.Value = null;
                excelCell.Formula = "A" + (rowNumber) + "";
            }


            if (ImageData != null)
                ImageData.AdjustCell(excelCell.Worksheet, rowNumber, excelColum);
            else
                excelCell.Style.WrapText = (excelCell.Value as string)?.Length > 10;
        }




        /// <summary>
        /// The row number is used as given, without the +1 the base adds.
        /// </summary>
        public override void AdjustColumn(ExcelWorksheet workSheet, int excelRowNumber, bool importExpected)
        {
            int excelCellNumber = GetExcelCellNumber(importExpected);
            var cell = workSheet.Cells[excelRowNumber, excelCellNumber];


            if (SourceItem == null || ParameterData == null || ParameterData.IsValid == false)
            {
                Xl.AdjustColumn(cell);
                return;
            }


            // A picture is placed only while the element parameter still resolves. A failed
            // insertion falls back to plain column sizing.
            if (ImageData != null && ParameterData.GetElementParameter() != null)
            {
                if (!ImageData.AddPicture(workSheet, excelRowNumber, excelCellNumber))
                    Xl.AdjustColumn(cell);

                return;
            }




            bool isString = FormatedValue is string;
            bool hasManyLines = isString && (FormatedValue as string).Contains("\n");
            bool hasSpaces = isString && (FormatedValue as string).Contains(" ");

            // Multi-line text wraps with first-column sizing, and text with spaces wraps with
            // normal sizing. Anything else is only sized.
            if (isString && hasManyLines)
            {
                cell.Style.WrapText = true;
                Xl.AdjustFirstColumn(cell);
            }
            else if (isString && hasSpaces)
            {
                cell.Style.WrapText = true;
                Xl.AdjustColumn(cell);
            }
            else
                Xl.AdjustColumn(cell);
        }
    }
}
