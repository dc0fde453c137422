/*
 * Turns a Revit schedule's body section into exportable rows by coordinating three helpers built
 * on the same ScheduleData: fields, items and table. InitializeBody runs a fixed sequence. It
 * finds the first data row, adds the identity fields, collects fields and items, matches items to
 * rows for sorting and grouping, writes identifiers into the table rows, then hides the added
 * fields. Rows reads through to the table's current list, which the table replaces each time it is
 * rebuilt. AddIdentity and RemoveIdentity change the schedule directly inside their own
 * transactions.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using OfficeOpenXml;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class ScheduleBody
    {
        private ScheduleData ScheduleData;

        public List<ScheduleRow> Rows {
            get
            {
                return ScheduleTable.Rows;
            }
        }

        private ScheduleTable ScheduleTable;
        private ScheduleFields ScheduleFields;
        private ScheduleItems ScheduleItems;

        /// <summary>
        /// Set by GetFirstDataRow to 1 when the body has columns and headers are shown, and to -1
        /// otherwise. InitializeBody, AddIdentity and RemoveIdentity recompute it first.
        /// </summary>
        public int FirstDataRow;

        // Constructor de clase
        public ScheduleBody(ScheduleData scheduleData)
        {
            this.ScheduleData = scheduleData;

            ScheduleTable = new ScheduleTable(scheduleData);
            ScheduleFields = new ScheduleFields(scheduleData);
            ScheduleItems = new ScheduleItems(scheduleData);
        }

        /// <summary>
        /// In line with TryGetElement, which skips one row when headers are shown, data starts at
        /// row 1 with headers, and -1 marks that there is no usable row.
        /// </summary>
        private void GetFirstDataRow()
        {
            bool hasHeader = ScheduleData.Definition.ShowHeaders;

            if (ScheduleData.SectionData.NumberOfColumns == 0)
            {
                FirstDataRow = -1;
            }
            else
            {
                if (hasHeader)
                {
                    FirstDataRow = 1;
                }
                else
                {
                    FirstDataRow = -1;
                }
            }
        }

        // Función para inicializar el cuerpo de la tabla Excel
        public bool InitializeBody()
        {
            // Haya en la fila en cuestión de la sección de cuepro
            GetFirstDataRow();

            // InitializeSortFields is given FirstDataRow as its starting row, so the sequence
            // stops here unless it is 1.
            if (FirstDataRow != 1)
            {
                return false;
            }

            // Fields must exist before InitializeFields counts them and before the sort matching
            // reads cells, so a false result ends the sequence.
            if (!ScheduleFields.AddIdentity())
            {
                return false;
            }

            // Inicializa los campos
            ScheduleFields.InitializeFields();

            // Inicializa los elementos
            ScheduleItems.InitializeItems();
            // Items need their sort texts from the rows before InitializeGroups compares
            // neighbours, so these calls keep this order.
            ScheduleItems.InitializeSortFields(ScheduleFields, FirstDataRow);
            ScheduleItems.InitializeGroups();

            // Inicializa la tabla
            ScheduleTable.InitializeIdentity(ScheduleItems);

            // Oculta los campos añadidos
            ScheduleFields.HideFields();

            return true;
        }

        public bool AddIdentity()
        {
            // Haya en la fila en cuestión de la sección de cuepro
            GetFirstDataRow();

            if (FirstDataRow > 1)
            {
                return false;
            }

            // Revit only allows model changes inside an open transaction, and Commit keeps the
            // added columns.
            using (Transaction t = new Transaction(ScheduleData.Document))
            {
                t.Start("Add Identity column");

                ScheduleTable.AddIdentityColumns();

                t.Commit();
            }
            return true;
        }
        public void RemoveIdentity()
        {
            // Haya en la fila en cuestión de la sección de cuepro
            GetFirstDataRow();

            using (Transaction t = new Transaction(ScheduleData.Document))
            {
                t.Start("Identity column");

                // Column 0 is removed before row 0, and both changes are committed together.
                ScheduleData.SectionData.RemoveColumn(0);
                ScheduleData.SectionData.RemoveRow(0);

                t.Commit();
            }
        }
        public void AddRows(ExcelWorksheet workSheet, ScheduleData scheduleData, ExportOptions options)
        {
            foreach (var row in Rows)
            {
                row.AddRow(workSheet, options);
            }
        }

        public void AdjustColumns(ExcelWorksheet workSheet, string name, bool importExpected)
        {
            foreach (var row in Rows)
            {
                row.AdjustColumns(workSheet, importExpected);
            }
        }

        public void HideFields()
        {

            // Oculta los campos añadidos
            ScheduleFields.HideFields();
        }


    }
}
