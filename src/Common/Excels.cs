using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RevitTools.Cmd.Settings;

namespace RevitTools.Helpers.Excels
{
    /// <summary>
    /// The workbook chosen to be read: its file and the folder it lies in.
    /// </summary>
    public class SourceExcel
    {
        public string FilePath;
        public FileInfo File;
    }

    /// <summary>
    /// Asks for an .xlsx workbook, starting in the folder of the last import.
    /// </summary>
    public class SourceExcelForm : IDisposable
    {
        private readonly OpenFileDialog Dialog = new OpenFileDialog { Filter = @"Excel files (*.xlsx)|*.xlsx", CheckFileExists = true };

        public SourceExcel Result { get; private set; }

        public bool? ShowDialog()
        {
            Dialog.InitialDirectory = ((Registry)RegistrySettings.Get()).Collapsible.ScheduleImport.Path ?? string.Empty;
            if (Dialog.ShowDialog() != DialogResult.OK)
                return false;

            var file = new FileInfo(Dialog.FileName);
            Result = new SourceExcel { FilePath = file.DirectoryName, File = file };
            return true;
        }

        public void Dispose()
        {
            Dialog.Dispose();
        }
    }

    /// <summary>
    /// Writes a text report to a file the user chooses and opens it.
    /// </summary>
    public class ExportResult
    {
        public string DefaultDirectory;
        public string DefaultFileName;
        public string Message;
        public string FilePath { get; private set; }

        public bool Save()
        {
            using (var dialog = new SaveFileDialog { InitialDirectory = DefaultDirectory ?? string.Empty, FileName = DefaultFileName, Filter = @"Text files (*.txt)|*.txt" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FilePath = dialog.FileName;
            }

            File.WriteAllText(FilePath, Message ?? string.Empty);
            return true;
        }

        public void Show()
        {
            Process.Start(FilePath);
        }
    }
}
