using Autodesk.Revit.DB;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml.Style;
using RevitTools.Internal.Extensions;
using RevitTools.Core.Common;
using RevitTools.Properties;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// One worksheet matched to a schedule. All rows are read when it is constructed.
    /// </summary>
    public class ExcelSheet
    {
        Autodesk.Revit.DB.Document Document;
        ExcelData ExcelData;
        ViewSchedule ViewSchedule;

        List<ExcelRow> Rows;
        
        public ExcelSheet(Autodesk.Revit.DB.Document document, ExcelWorksheet workSheet)
        {
            InitializeProperties(document, workSheet);
        }

        private void InitializeProperties(Autodesk.Revit.DB.Document document, ExcelWorksheet workSheet)
        {
            ExcelData = new ExcelData(workSheet);
            Document = document;
            GetViewSchedule();
            GetRows();
        }

        private void GetViewSchedule()
        {
            // Takes the first non-type ViewSchedule the collector returns.
            ViewSchedule = new FilteredElementCollector(Document).OfClass(typeof(ViewSchedule)).WhereElementIsNotElementType().Select(e => e as ViewSchedule).FirstOrDefault();
        }

        private void GetRows()
        {
            Rows = new List<ExcelRow>();
            // Rows for which ExcelRow.Create returns null are skipped.
            for (int i = 1; i <= ExcelData.EndRow; i++)
            {
                ExcelRow excelRow = ExcelRow.Create(this, i);
                if (excelRow == null) continue;
                Rows.Add(excelRow);
            }
            // Every cell of each kept row is appended in column order, so entry i-1 holds column
            // i.
            for (int i = 1; i <= ExcelData.EndColumn; i++)
            {
                Rows.ForEach(row => row.NonIdentityData.Add(ExcelData.GetValue(row.Index, i)));
            }
        }

        public void ShowData()
        {
            Action action = new Action(() =>
            {
                // The whole used range is cleared of values, styles and borders first, so nothing
                // from earlier content is left before the rows are rewritten.
                ExcelData.Worksheet.Cells[1, 1, ExcelData.EndRow, ExcelData.EndColumn].Clear();
                ExcelData.Worksheet.Cells[1, 1, ExcelData.EndRow, ExcelData.EndColumn].Value = "";
                ExcelData.Worksheet.Cells[1, 1, ExcelData.EndRow, ExcelData.EndColumn].StyleName = "";
                ExcelData.Worksheet.Cells[1, 1, ExcelData.EndRow, ExcelData.EndColumn].Style.Border.BorderAround(ExcelBorderStyle.None);
                ExcelData.Worksheet.Cells[1, 1, ExcelData.EndRow, ExcelData.EndColumn].Style.Border.Bottom.Style = ExcelBorderStyle.None;
                foreach (var row in Rows)
                {
                    row.CreateScheduleRow();
                    row.ShowData();
                }
                ExcelData.HideColumns(true);
            });

            Core.Services.RevitTools.Instance.RegisterAction(action);
        }

        public ImportResult Import()
        {
            //La importación se realiza en bloque para evitar en lo posible errores que produzcan la inconsistencia
            //de los datos y agilizar la importación. Se comienza con los leídos del excel para a continuación
            //generar la lista de cambios de nombre de tipo.

            ImportResult result = new ImportResult();
            using Transaction transaction = new Transaction(Document, Settings.Default.KeyImportSchedules);
            // One transaction covers all rows. A row that throws is recorded as Exception while
            // the rest still import, and everything is committed together.
            transaction.Start();

            foreach (var row in Rows)
            {
                try
                {
                    result.AddRange(row.Import());
                }
                catch (Exception e)
                {
                    result.Add(new ImportResultItem()
                    {
                        ResultType = ImportResultType.Exception,
                        Result = e.Message
                    });
                }
            }
            transaction.Commit();
            return result;
        }

        /// <summary>
        /// Returns null unless the active view is a schedule and cell B1 holds a parameter id among
        /// that schedule's schedulable fields. This is how a sheet is matched to the schedule.
        /// </summary>
        public static ExcelSheet Create(Autodesk.Revit.DB.Document document, ExcelWorksheet workSheet)
        {
            if (!(document.ActiveView is ViewSchedule)) return null;
            var ids = ((ViewSchedule)document.ActiveView).Definition.GetSchedulableFields().Select(c => c.ParameterId.ToString()).ToList();
            if (workSheet.Cells[1, Dataset.ExcelIdentityColumn].Value == null) return null;
            if (!workSheet.Cells[1, Dataset.ExcelIdentityColumn].Value.ToString().Parse(out ElementId idParameter)) return null;
            if (ids.Contains(idParameter.ToString())==false) return null;

            return new ExcelSheet(document, workSheet);
        }
    }
}
