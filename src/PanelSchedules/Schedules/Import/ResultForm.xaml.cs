using RevitTools.Cmd.Settings;
using RevitTools.Helpers;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Forms = System.Windows.Forms;
using RevitTools.Helpers.Excels;
using System;

namespace RevitTools.PanelSchedules.Schedules.Import
{
    public partial class ResultForm : Window
    {
        #region Fields
        public VM_Result VM_Result;
        #endregion

        #region Constructors
        public ResultForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        public void SetupForm()
        {
            SetWindowSize(this);
        }

        /// <summary>
        /// The default directory is the workbook path saved on import. The file name carries the
        /// current day as dd_MM_yy.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            var exportResult = new ExportResult()
            {
                DefaultDirectory = ((Registry) RegistrySettings.Get()).Collapsible.ScheduleImport.Path,
                DefaultFileName = $"Schedule_Import_{DateTime.Now:dd_MM_yy}.txt",
                Message = VM_Result.GetReport()
            };

            // The file is shown only when it was saved.
            if (exportResult.Save())
                exportResult.Show();
        }
        /// <summary>
        /// Keeps the window inside the screen's work area.
        /// </summary>
        private static void SetWindowSize(Window window)
        {
            window.MaxHeight = SystemParameters.WorkArea.Height;
            window.MaxWidth = SystemParameters.WorkArea.Width;
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same setup as ImportManager.ShowResults. VM_Result is assigned before DataContext so the
        /// bindings see it.
        /// </summary>
        public static void Show(List<ImportResult> results)
        {
            var resultForm = new ResultForm();
            resultForm.SetupForm();
            resultForm.VM_Result = new VM_Result(results);
            resultForm.DataContext = resultForm.VM_Result;
            resultForm.Show();
        }
        #endregion
    }
}
