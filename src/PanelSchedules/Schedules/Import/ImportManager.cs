using Autodesk.Revit.DB;

using OfficeOpenXml;

using RevitTools.Cmd.Settings;
using RevitTools.Helpers;
using RevitTools.Helpers.Excels;
using RevitTools.PanelSchedules.Schedules;
using RevitTools.PanelSchedules.Schedules.Import;
using RevitTools.PanelSchedules.Schedules.Shared;

using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// Imports every worksheet of a chosen workbook into the schedule of the same name and collects
    /// one result per sheet.
    /// </summary>
    public class ImportManager
    {
        #region Fields
        private Document Document;
        public List<ImportResult> ImportResults { get; }

        /// <summary>
        /// Schedules that were not found count as failed too, because their result is None.
        /// </summary>
        public bool AnyFailed => ImportResults.Count(i => i.Unsuccessful) > 0;
        #endregion

        #region Constructors
        public ImportManager(Document document)
        {
            Document = document;

            // Prepare results
            ImportResults = new List<ImportResult>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Imports every sheet of the package and validates the results.
        /// </summary>
        public void Import(ExcelPackage excelPackage)
        {
            foreach (var worksheet in excelPackage.Workbook.Worksheets)
            {
                // Prepare result
                var importResult = new ImportResult(worksheet.Name);

                // Get schedule
                var schedule = Document.GetViewSchedule(worksheet.Name);
                if (schedule == null)
                {
                    ImportResults.Add(ImportResult.ScheduleNotFound(worksheet.Name));

                    continue;
                }

                // Get data from excel
                var scheduleData = new ScheduleData(schedule);
                var excelData = new ExcelData(worksheet, scheduleData);

                // Get excel data
                int importedRows = 0;
                // One watcher for the sheet, so a type parameter is written through the first row
                // of its type only.
                var watcher = new OverrideWatcher();
                foreach (var r in excelData.ExcelRows)
                {
                    // Rows without a matching element are skipped; a row whose element id is not in the
                    // project is reported.
                    if(!r.Initialize(Document))
                    {
                        if (int.TryParse(r.Identity, out _))
                            importResult.ResultItems.Add(new ImportResultItem() { OperationResult = false, Message = $"{r.GetData()} - No match for value: {r.Identity}" });
                        continue;
                    }

                    importedRows++;

                    var importResultItems = r.Import(watcher);
                    if (importResultItems.Count == 0)
                        continue;

                    importResult.ResultItems.AddRange(importResultItems);
                }

                // Rows report only their problems; a sheet with no row to import gets one item,
                // flagged as failed.
                if (importedRows == 0)
                    importResult.ResultItems.Add(new ImportResultItem() { OperationResult = false, Message = $"There is no changes." });

                ImportResults.Add(importResult);
            }

            // Validate results.
            ValidateResults();
        }
        /// <summary>
        /// Returns null when the dialog is cancelled. The chosen path is saved before the file is
        /// opened and is later the default export directory.
        /// </summary>
        private ExcelPackage GetSourceExcel()
        {
            // Prepare source excel
            SourceExcel sourceExcel = null;
            using (SourceExcelForm sourceExcelForm = new SourceExcelForm())
            {
                if (sourceExcelForm.ShowDialog() == true)
                {
                    // Get source excel file
                    sourceExcel = sourceExcelForm.Result;

                    // Update registry settings
                    ((Registry)RegistrySettings.Get()).Collapsible.ScheduleImport.Path = sourceExcel.FilePath;
                }
                else
                    return null;
            }

            return new ExcelPackage(sourceExcel.File);
        }
        private void ValidateResults()
        {
            var group = new ValidatePE2().ImportResultValidate(ImportResults);
            // The shown code appends the group only when it is not null.
            if (group != null)
                ImportResults.Add(group);
        }
        private void ShowResults()
        {
            var resultForm = new ResultForm();
            resultForm.SetupForm();
            resultForm.VM_Result = new VM_Result(ImportResults);
            resultForm.DataContext = resultForm.VM_Result;
            resultForm.Show();
        }
        /// <summary>
        /// Import and validation run while the package is open. The window opens after the package
        /// is disposed and is modeless, so this returns at once.
        /// </summary>
        public void Import()
        {
            using(ExcelPackage excelPackage = GetSourceExcel())
            {
                if (excelPackage == null)
                    return;

                Import(excelPackage);
            }

            ShowResults();
        }
        #endregion
    }
}
