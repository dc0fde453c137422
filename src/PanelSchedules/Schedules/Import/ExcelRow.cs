using Autodesk.Revit.DB;

using RevitTools.Helpers;

using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// One worksheet row matched to a schedule item, whose cells are written to that item's
    /// parameters.
    /// </summary>
    public class ExcelRow
    {
        #region Fields
        private ExcelData ExcelData;
        private ScheduleData ScheduleData;
        private List<ExcelCell> Cells;

        private int RowNumber;

        public string Identity;
        private string GroupNumber;
        public ScheduleItem Element;
        #endregion

        #region Constructors
        public ExcelRow(int rowNumber, ExcelData excelData, ScheduleData scheduleData)
        {
            InitializeProperties(rowNumber, excelData, scheduleData);
        }
        #endregion

        #region Methods
        private void InitializeProperties(int rowNumber, ExcelData excelData, ScheduleData scheduleData)
        {
            RowNumber = rowNumber;
            ExcelData = excelData;
            ScheduleData = scheduleData;

            // Get values
            Identity = excelData.ExcelRowValue.Cells[rowNumber, excelData.ExcelStartPoint.Col].Text;
            // The first column holds the element id; the second holds the group number, except on
            // ROWDATA rows, where GroupNumber stays null.
            if(Identity != "ROWDATA")
                GroupNumber = excelData.ExcelRowValue.Cells[rowNumber, excelData.ExcelStartPoint.Col + 1].Text;
        }
        /// <summary>
        /// If several schedule items match, the last one wins. If none match, the first column is
        /// parsed as an element id and looked up in the whole document.
        /// </summary>
        private bool GetElement(Document document)
        {
            ScheduleItem scheduleItem = null;
            foreach (var item in ScheduleData.ScheduleItems)
            {
                if (!IsMatch(item))
                {
                    continue;
                }

                scheduleItem = item;
            }

            if (scheduleItem == null)
            {
                if (!int.TryParse(Identity, out int elementId))
                    return false;

                var element = document.GetElement(new ElementId(elementId));
                if (element == null)
                    return false;

                Element = new ScheduleItem(element);
            }
            else
                Element = scheduleItem;

            return true;
        }
        private void InitializeColumns()
        {
            Cells = new List<ExcelCell>();

            // The range is inclusive and includes the identity and group columns.
            for (int columnNumber = ExcelData.ExcelStartPoint.Col; columnNumber <= ExcelData.ExcelEndPoint.Col; columnNumber++)
            {
                var cellData = new CellData()
                {
                    ColumnNumber = columnNumber,
                    RowNumber = RowNumber,
                    ExcelData = ExcelData,
                };

                Cells.Add(new ExcelCell(cellData, Element.Element));
            }
        }
        /// <summary>
        /// Must run before Import; Element and Cells stay null until it returns true.
        /// </summary>
        public bool Initialize(Document document)
        {
            bool result = GetElement(document);
            if(result)
                InitializeColumns();

            return result;
        }
        public List<ImportResultItem> Import(OverrideWatcher watcher) 
        {
            // Prepare result
            var result = new List<ImportResultItem>();

            // Set values
            foreach (var cell in Cells)
            {
                var importResultItem = cell.SetValue(Element, watcher);

                // In the case that there is no value in the cell or nothing to report, continue with next one
                if (importResultItem == null || importResultItem.Message == null)
                    continue;

                result.Add(importResultItem);
            }

            // Set shared parameter; elements without it have no group to write
            var sharedResult = ExcelData.SharedParameterId == ElementId.InvalidElementId ? new ImportResultItem() { OperationResult = true } : Element.SetParameter(watcher, ExcelData.SharedParameterId, GroupNumber);
            result.Add(new ImportResultItem()
            {
                OperationResult = sharedResult.OperationResult,
                Message = sharedResult.OperationResult ? null : $"{ScheduleData.Definition.Name} : {Identity} - No match for value: {GroupNumber}",
            });

            // Drops the shared parameter item when it succeeded, so only problems are returned.
            return result.Where(r => r.Message != null).ToList();
        }
        public string GetData()
        {
            return $"{ScheduleData.Definition.Name} : {Identity}";
        }

        /// <summary>
        /// Ids are compared as text, so "0012" in the sheet does not match element 12. Grouped
        /// items must also match the group number; ungrouped items match on id alone.
        /// </summary>
        private bool IsMatch(ScheduleItem i)
        {
            if (i.Element.Id.IntegerValue.ToString() != Identity)
                return false;

            if(i.InGroup)
            {
                if (GroupNumber != i.GroupNumber)
                    return false;
            }

            return true;
        }
        #endregion
    }
}
