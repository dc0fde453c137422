/*
 * Builds and owns the list of ScheduleRow objects, one per row of the schedule's body section.
 * Each public method first rebuilds the list from the current section data, discarding rows from
 * an earlier call. It then hands each row to a row-level step: writing identifiers, adding
 * identity columns or adding the identification row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class ScheduleTable
    {
        private ScheduleData ScheduleData;

        public List<ScheduleRow> Rows;


        // Función auxiliar para evitar errores en el formato
        public ScheduleTable(ScheduleData scheduleData)
        {
            InitializeProperties(scheduleData);
        }

        private void InitializeProperties(ScheduleData scheduleData)
        {
            ScheduleData = scheduleData;
            Rows = new List<ScheduleRow>();
        }

        private void InitializeTable()
        {
            // The span counts both ends, so FirstRowNumber 0 and LastRowNumber 5 give 6 rows.
            int size = ScheduleData.SectionData.LastRowNumber - ScheduleData.SectionData.FirstRowNumber + 1;
            Rows = new List<ScheduleRow>();

            for (int row = 0; row < size; row++)
            {
                // row is an offset; GetRowData adds FirstRowNumber to reach the section's own row
                // number.
                Rows.Add(new ScheduleRow(ScheduleData.GetRowData(row)));
            }


        }

        public void InitializeIdentity(ScheduleItems scheduleItems)
        {

            InitializeTable();

            // Escribe los valores en los nuevos parámetros
            string text;

            foreach (var row in Rows)
            {
                text = row.GetString(0);
                // Header rows reading "Id" and rows without text get no identifier.
                if (text == "Id" || text == null)
                {
                    continue;
                }

                row.SetIdentifier(scheduleItems);
            }

            // Rows whose RowData is null are dropped once identifiers are set.
            Rows = Rows.Where(r => r.RowData != null).ToList();
        }

        public void AddIdentityColumns()
        {
            InitializeTable();

            foreach (var row in Rows)
            {
                row.AddIdentityColumns();
            }
        }

        public void AddIdentityRow()
        {
            InitializeTable();

            ScheduleData.SectionData.InsertRow(Rows.Where(r => r.RowData != null).Count());

            foreach (var row in Rows)
            {
                row.AddIdentitficationRow();
            }

        }
    }
}
