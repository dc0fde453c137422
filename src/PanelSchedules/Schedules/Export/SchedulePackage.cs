/*
 * Wraps one Revit schedule view for spreadsheet export. The constructor stores the view, its name
 * and id, and builds its ScheduleData. InitializeBody then creates and fills a ScheduleBody from
 * that data, and AddRows and AdjustColumns pass the worksheet on to that body.
 */
using System;
using System.Windows;
using OfficeOpenXml;
using Autodesk.Revit.DB;
using RevitTools.Common;
using System.ComponentModel;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    [LicenseProvider(typeof(ExtendedLicProvider))]
    public class SchedulePackage : DataContext
    {
        #region Public fields
        public ScheduleBody Body;
        public ScheduleData ScheduleData;

        #endregion

        #region Private fields
        #endregion

        #region Constructor
        public SchedulePackage(ViewSchedule viewSchedule)
        {
            // Rejects a null view before InitializeProperties reads its Name and Id.
            if (viewSchedule == null)
            {
                throw new ArgumentNullException(nameof(viewSchedule));
            }
            InitializeProperties(viewSchedule);
        }

        private void InitializeProperties(ViewSchedule viewSchedule)
        { 
            ViewSchedule = viewSchedule;
            ScheduleData = new ScheduleData(viewSchedule);
            Name = viewSchedule.Name;
            Id = viewSchedule.Id;
        }
        #endregion

        #region PublicMethods
        public void InitializeBody(bool importExpected)
        {
            // The flag is set before the body is constructed, so the body is built from data that
            // already carries it.
            ScheduleData.ImportExpected = importExpected;
            Body =  new ScheduleBody(ScheduleData);
            Body.InitializeBody();
        }

        /// <summary>
        /// Requires InitializeBody to have run first, because Body stays null until then.
        /// </summary>
        public void AddRows(ExcelWorksheet workSheet, ExportOptions options)
        {
            Body.AddRows(workSheet, ScheduleData, options);
        }

        /// <summary>
        /// Like AddRows, this dereferences Body, so InitializeBody must run first.
        /// </summary>
        public void AdjustColumns(ExcelWorksheet workSheet, bool importExpected)
        {
            Body.AdjustColumns(workSheet, Name, importExpected);
        }
        #endregion

        #region Mapping of fields

        public string Name { get; set; }

        private ViewSchedule ViewSchedule;
        public ElementId Id { get; private set; }

        public bool IsChecked { get; set; } = true;

        #endregion
    }
}
