using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using OfficeOpenXml.Style;
using System.Windows.Controls;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class ScheduleCollection
    {
        private Document Document;

        public List<SchedulePackage> Schedules { get; set; }

        public bool AnyScheduleChecked {
            get
            {
                // IsChecked is a nullable bool, so only an explicit true counts as checked.
                return Schedules.Where(s => s.IsChecked == true).Count() >= 1;
            }
        }

        // Constructor de clase
        public ScheduleCollection(Document document)
        {
            InitializeProperties(document);
        }

        // Función para inicializar propiedades
        private void InitializeProperties(Document document)
        {
            Document = document;
            Schedules = new List<SchedulePackage>();

            var viewSchedules = new FilteredElementCollector(document)
                .OfClass(typeof(ViewSchedule))
                .WhereElementIsNotElementType()
                .Cast<ViewSchedule>()
                .Where(vs => vs.IsTemplate == false);

            foreach (var viewSchedule in viewSchedules)
            {
                SchedulePackage schedulePackage = new SchedulePackage(viewSchedule);

                // A schedule whose header holds no fourth cell keeps its own name, which the import
                // looks the sheet up by; otherwise the name is built from cell 3 and cell 0, for
                // example "P1" and "Main" give "P1_Main".
                if (string.IsNullOrEmpty(viewSchedule.GetCellText(SectionType.Header, 0, 3)))
                {
                    schedulePackage.Name = viewSchedule.Name;
                }
                else
                {
                    schedulePackage.Name = viewSchedule.GetCellText(SectionType.Header, 0, 3)
                        + "_"
                        + viewSchedule.GetCellText(SectionType.Header, 0, 0);
                }
                Schedules.Add(schedulePackage);
            }
        }

        // Exporta cada tabla en un archivo Excel individual
        private void ToSingleFile(ExportOptions options)
        {
            // Crea el fichero donde se almacenará la tabla
            ExcelGenerator excelGenerator = ExcelGenerator.GenerateToFile();
            // A cancelled dialog exits without exporting anything.
            if (excelGenerator == null)
            {
                return;
            }

            // Recorre todas las hojas y exporta aquellas que estén marcadas
            foreach (var schedule in Schedules)
            {
                // Recoge la tabla
                if (schedule.IsChecked == true)
                {
                    // Añade la pagina al fichero excel
                    excelGenerator.AddSheet(schedule, options);
                }
            }

            // Guarda el fichero
            excelGenerator.CreateFile(excelGenerator.File.FullName);
        }
        // Exporta dependiendo de las hojas de cálculos elegidas en archivos diferentes sin formato
        private void ToMultipleFiles(ExportOptions options)
        {
            // Crea el fichero donde se almacenará la tabla
            ExcelGenerator folderGenerator = ExcelGenerator.GenerateToFolder();
            if (folderGenerator == null)
            {
                return;
            }

            ToFolder(folderGenerator.Directory, options);
        }

        // Exporta cada tabla marcada en su propio archivo de la carpeta
        public void ToFolder(DirectoryInfo folder, ExportOptions options)
        {
            // Recorre todas las hojas y exporta aquellas que estén marcadas
            foreach (var schedule in Schedules)
            {
                // Recoge la tabla
                if (schedule.IsChecked == true)
                {
                    // Genera un archivo para cada tabla, en la carpeta elegida
                    ExcelGenerator excelGenerator = new ExcelGenerator(folder);

                    // Añade la pagina al fichero excel y lo guarda
                    excelGenerator.AddSheet(schedule, options);
                    excelGenerator.CreateFile(schedule.Name);
                }
            }
        }

        // Función para marcar las tablas
        public void CheckSchedules(bool value)
        {
            foreach(var schedule in Schedules)
            {
                schedule.IsChecked = value;
            }
        }

        // Suelta las tablas al cerrar la ventana
        public void Close()
        {
            foreach (var schedule in Schedules)
            {
                schedule.Body = null;
            }
        }

        // Función para exportar las tablas a excel
        public void ExportSchedules(ExportOptions exportOptions)
        {
            // Comprueba que existan tablas marcadas
            if (Schedules.Where(s => s.IsChecked == true).Count() < 1)
            {
                TaskDialog.Show("Export Schedules", "No schedule for export");
                return;
            }

            // Comprueba si se ha elegido exportar todas las páginas en un solo archivo
            if(exportOptions.ToFiles == false)
            {
                ToSingleFile(exportOptions);
            }
            else
            {
                ToMultipleFiles(exportOptions);
            }
        }
    }
}
