using System;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Drawing;

using System.IO;

using System.Windows.Forms;
using System.Runtime.Remoting.Activation;
using RevitTools.Properties;




namespace RevitTools.PanelSchedules.Schedules.Export
{
    // Instancia para exportar el modelo de Revit a un documento Excel
    public class ExcelGenerator
    {
        // Crea un nuevo Excel para almacenar la tabla
        private ExcelPackage ExcelPackage;

        // Crea un nuevo directorio donde almacenar tablas
        public DirectoryInfo Directory { get; }

        // El archivo elegido, en caso de exportar en un solo fichero
        public FileInfo File { get; }

        // Opciones para guardado
        private bool? Overwrite;

        // Constructor de clase
        public ExcelGenerator(FileInfo fileInfo)
        {
            //Guarda el archivo Excel
            ExcelPackage = new ExcelPackage();

            // Guarda el directorio en caso de exportar en multiples ficheros
            Directory = null;

            File = fileInfo;

            // Guarda las opciones de guardado
            if (fileInfo != null)
            {
                // Overwrite is true only for an existing, writable file; a missing or read-only
                // target gives false. CreateFile saves to the given file without consulting it.
                Overwrite = fileInfo.Exists && fileInfo.IsReadOnly == false;
            }
            else
            {
                Overwrite = false;
            }
        }
        /// <summary>
        /// This constructor leaves Overwrite null, so CreateFile in folder mode never consults it;
        /// Directory being non-null decides the branch first.
        /// </summary>
        public ExcelGenerator(DirectoryInfo directoryInfo)
        {
            //Guarda el archivo Excel
            ExcelPackage = new ExcelPackage();

            // Guarda el directorio en caso de exportar en multiples ficheros
            Directory = directoryInfo;
        }

        // Crea en la hoja de cálculos una tabla con las posiible id de circuitos
        private void CreateLegend(ExcelWorksheet worksheet)
        {
            // Scans the block of columns 10 to 16 and rows 2 to 21 for any text containing "C_";
            // the legend is only styled when one is found.
            bool AnyIdentity = false;
            const int RANGE_COL_MIN = 10;
            const int RANGE_ROW_MIN = 2;

            // Determina el ultimo campo
            int adddressRangeCol = RANGE_COL_MIN + 7;
            int adressRangeRow = RANGE_ROW_MIN + 20;

            // Recorre los campos de la hoja para comprobar en las columnas
            // En caso de haber formato identiticativo, escribe la tabla de ids,
            // si no, no escribe nada
            for (int col = RANGE_COL_MIN; col < adddressRangeCol; col++)
            {
                // The inner break only leaves the row loop, so the flag check after it is needed
                // to stop the column loop too.
                for (int row = RANGE_ROW_MIN; row < adressRangeRow; row++)
                {
                    string text = worksheet.Cells[row, col].Text;
                    if (text.Contains("C_"))
                    {
                        AnyIdentity = true;
                        break;
                    }
                }
                if (AnyIdentity)
                {
                    break;
                }
            }

            // Continúa el proceso en caso de haber un identificador
            if (!AnyIdentity)
            {
                // Without an identifier cell nothing on the sheet is recolored or cleared.
                return;
            }

            // Colorea de rojo y línea ancha los identificadores de circuitos
            for (int row = RANGE_ROW_MIN; row < adressRangeRow; row = row + 1)
            {
                // Only column 10 is tested for the codes; the cell to its right, column 11, is the
                // one painted red with a thick border.
                int col = RANGE_COL_MIN;
                var myRange = worksheet.Cells[row, col];
                if ((myRange.Text == "ESM" ||
                    myRange.Text == "ESAI" ||
                    myRange.Text == "ECS" ||
                    myRange.Text == "ECI" ||
                    myRange.Text == "EA3") &&
                    myRange.Value != null)
                {
                    myRange = worksheet.Cells[row  , col + 1];
                    myRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    myRange.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.Red);
                    myRange.Style.Border.BorderAround(ExcelBorderStyle.Thick);
                }
            }
            // This pass runs after the red pass over rows 1 to 22 and columns 9 to 17, which
            // covers column 11, so it repaints the red cells white and removes their borders.
            for (int row = RANGE_ROW_MIN - 1; row < adressRangeRow + 1; row++)
            {
                for (int col = RANGE_COL_MIN - 1; col < adddressRangeCol + 1; col++)
                {
                    var myRange = worksheet.Cells[row, col];
                    myRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    myRange.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.White);
                    myRange.Style.Border.BorderAround(ExcelBorderStyle.None);
                }
            }

        }
        private void HideRange(ExcelWorksheet workSheet)
        {
            const int RANGE_COL_MIN = 10;
            const int RANGE_ROW_MIN = 2;

            // Determina el ultimo campo
            int adddressRangeCol = RANGE_COL_MIN + 7;
            int adressRangeRow = RANGE_ROW_MIN + 20;

            // Uses inclusive bounds, so it reaches one row and one column further than
            // CreateLegend's clearing pass: rows 1 to 23 and columns 9 to 18.
            for (int row = RANGE_ROW_MIN - 1; row <= adressRangeRow + 1; row++)
            {
                for (int col = RANGE_COL_MIN - 1; col <= adddressRangeCol + 1; col++)
                {
                    var myRange = workSheet.Cells[row, col];
                    myRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    myRange.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.White);
                    myRange.Style.Border.BorderAround(ExcelBorderStyle.None);
                }
            }
        }

        // Función para crear un archivo dependiendo del contexto
        public bool CreateFile(string filePath)
        {

            // Caso 1: Existe una carpeta contenedor, para un guardado múltiple,
            // guarda cada tabla en su propio archivo
            if (Directory != null || File != null)
            {
                // In folder mode the argument is a bare name; for example "PanelA" in C:\Out
                // becomes C:\Out\PanelA.xlsx. A file already chosen in GenerateToFile is saved
                // there without asking again.
                filePath = File?.FullName ?? Path.Combine(Directory.FullName, filePath + ".xlsx");

                // Comprueba si existe el archivo
                FileInfo existingFile = new FileInfo(filePath);
                // An existing file is deleted before saving, so a failed save afterwards leaves no
                // file at all.
                if (existingFile.Exists)
                {
                    // Si existe lo borra
                    existingFile.Delete();
                }
                try
                {
                    ExcelPackage.SaveAs(existingFile);
                }
                catch
                {
                    // Any save exception is swallowed and reported only as false.
                    return false;
                }
                return true;

            }

            // Caso 2: No existe una carpeta contenedora,
            // Intenta guarda en el archivo excel indicado
            if (Overwrite != null)
            {


                // A null Overwrite, or one that is false, skips this block and falls through to
                // the plain save dialog below.
                if (Overwrite == true)
                {
                    // Puede sobreescribir los datos de el archivo
                    using (var sfd = new SaveFileDialog())
                    {
                        sfd.Title = "Export schedules";
                        sfd.Filter = @"Excel files (*.xlsx)|*.xlsx";
                        sfd.FilterIndex = 0;
                        sfd.FileName = filePath;
                        if (sfd.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }

                        if (sfd.FileName != null)
                        {
                            // Comprobar que la extensión concuerda 
                            if (!sfd.FileName.EndsWith(".xlsx"))
                            {
                                // The check is a case-sensitive suffix match, so a name ending in
                                // ".XLSX" is rejected.
                                MessageBox.Show("Most make sure that the extension of the file" +
                                    "match, try with something like <yourFile>.xlsx");
                                return false;
                            }
                            else if (filePath != sfd.FileName)
                            {
                                filePath = sfd.FileName;
                            }

                            // Comprueba si existe el archivo
                            FileInfo existingFile = new FileInfo(filePath);
                            if (existingFile.Exists)
                            {
                                // Si existe lo borra
                                existingFile.Delete();
                            }
                            try
                            {
                                ExcelPackage.SaveAs(existingFile);
                            }
                            catch
                            {
                                return false;
                            }
                            return true;

                        }
                        else
                        {
                            MessageBox.Show("Yhe given path is incorrect. Retry again");
                            return false;
                        }

                    }
                }

            }

            // En caso de que no exista nada, abre la ventana para guardar el archivo
            FileInfo newFile;
            using (var sfd = new SaveFileDialog())
            {
                sfd.Title = "Export schedules";
                sfd.Filter = @"Excel files (*.xlsx)|*.xlsx";
                sfd.FilterIndex = 0;
                sfd.FileName = filePath;
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                if (sfd.FileName != null)
                {
                    // Comprobar que la extensión concuerda 
                    if (!sfd.FileName.EndsWith(".xlsx"))
                    {
                        MessageBox.Show("Most make sure that the extension of the file" +
                            "match, try with something like <yourFile>.xlsx");
                        return false;
                    }
                    else if (filePath != sfd.FileName)
                    {
                        filePath = sfd.FileName;
                    }

                    // Comprueba si existe el archivo
                    FileInfo existingFile = new FileInfo(filePath);
                    if (existingFile.Exists)
                    {
                        // Si existe lo borra
                        existingFile.Delete();
                    }
                    try
                    {
                        ExcelPackage.SaveAs(existingFile);
                    }
                    catch
                    {
                        return false;
                    }
                    return true;

                }
            }
            // Reached only if the dialog returns OK with a null file name; it reports success
            // although nothing was written.
            return true;
        }

        // Función interna que se ejecuta en la creación de la tabla de Excel
        public bool Create(string sheetName)
        {
            // Crea un nuevo espacio de trabajo
            ExcelPackage.Workbook.Worksheets.Add(sheetName);

            // Always returns true; it adds a sheet with the given name and does nothing else.
            return true;
        }

        // Función para añadir una página con datos de tabla a un detrminado archivo
        public void AddSheet(SchedulePackage schedule, ExportOptions options)
        {
            // Utiliza el útlimo archivo Excel guarado para no modificar la información
            // que ya contiene
            ExcelWorksheets workSheets = ExcelPackage.Workbook.Worksheets;

            // Prepara las filas de la tabla
            schedule.InitializeBody(options.ImportExpected);

            // Añade una hoja de cálculo
            workSheets.Add(schedule.Name);

            // Declara la primera hoja de cálculo como para guardar la tabla
            ExcelWorksheet workSheet = workSheets.First();

            // Establece el nombre de la hoja como el nombre por defecto para insertar la tabla
            string worksheetName = schedule.Name;

            // Selecciona la hoja de Excel que servirá como mapeado
            try
            {
                // First() throws when no sheet has that name, and the catch then falls back to the
                // second-to-last sheet; with fewer than two sheets the first sheet is kept.
                workSheet = workSheets.Where(ws => ws.Name == worksheetName).First();
            }
            catch
            {
                // La hoja de Excel ya ha sido eliminada, toma como referencia la última hoja
                // siempre y cuando no sea la base creada en la primera iteración
                if (workSheets.Count >= 2)
                {
                    workSheet = workSheets[workSheets.Count-2];
                }
            }

            // Escribe la tabla de identificadores en caso de hacerlo
            CreateLegend(workSheet);

            // Recoge el último espacio vacío en la columna por escribir 
            // (pues el documento debe sostener un formato existente)
            const int COL_MIN = 1;
            const int ROW_MIN = 1;
            int col = COL_MIN;
            int row = ROW_MIN;

            if (workSheet.Dimension != null)
            {
                col = workSheet.Dimension.Start.Column;
                // Writing begins on the row after the last used one so existing content on the
                // sheet is kept; on an empty sheet it begins at cell A1.
                row = workSheet.Dimension.End.Row + 1;
            }


            // Rellena la base del formato de la página
            var sche = schedule.Body.Rows;
            foreach (var line in sche)
            {
                foreach (var text in line.RowData)
                {
                    var cell = workSheet.Cells[row, col];
                    cell.Value = text;
                    // AutoFitColumns is called for every cell written, so columns are refitted as
                    // each value is added.
                    cell.AutoFitColumns();
                    col++;
                }
                // Each schedule row is written starting again from column 1, even when the sheet's
                // used range began in a later column.
                col = COL_MIN; // Resetea la fila
                row++; // Recoge la columna
            }
            // Runs after the data is written, so any schedule cells in rows 1 to 23 and columns 9
            // to 18 get a white fill and lose their borders.
            HideRange(workSheet);

            // Oculta la columna de identificadores que lee la importación
            new Import.ExcelData(workSheet).HideColumns(true);
        }

        public static ExcelGenerator GenerateToFolder()
        {
            using (var fbd = new FolderBrowserDialog())
            {
                fbd.Description = "Export Schedules";

                if (fbd.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                // A second check after the dialog; a folder that no longer exists returns null so
                // no generator is created.
                if (!System.IO.Directory.Exists(fbd.SelectedPath))
                {
                    TaskDialog.Show("Export Schedules", "Error. Not a valid folder");
                    return null;
                }

                return new ExcelGenerator(new DirectoryInfo(fbd.SelectedPath));
            }
        }

        public static ExcelGenerator GenerateToFile()
        {
            using (var sfd = new SaveFileDialog())
            {
                sfd.Title = "Export schedules";
                sfd.Filter = @"Excel files (*.xlsx)|*.xlsx";
                sfd.FilterIndex = 0;

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                if (sfd.FileName != null)
                {
                    return new ExcelGenerator(new FileInfo(sfd.FileName));
                }
            }

            // Also returned when the dialog gives OK with a null file name; callers must check for
            // null.
            return null;
        }
    }
}
