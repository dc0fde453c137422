using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitTools.Helpers;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    /// <summary>
    /// A row's position in a schedule export; row 0 maps to -1 when import is expected.
    /// Enumerates the texts the row writes to the worksheet: the schedule's name (heading row only),
    /// the element id and group number the import reads back, then the schedule's cells.
    /// </summary>
    public class RowData : IEnumerable<string>
    {
        public ScheduleData ScheduleData;
        public int Number;

        // Identificadores del elemento de la fila, vacíos en filas sin elemento
        public string Identity;
        public string GroupNumber;

        public RowData(ScheduleData scheduleData, int number)
        {
            ScheduleData = scheduleData;
            Number = number;
        }

        public bool IsHeading => ScheduleData.Definition.ShowHeaders && Number == ScheduleData.SectionData.FirstRowNumber;

        public IEnumerator<string> GetEnumerator()
        {
            yield return IsHeading ? ScheduleData.ViewSchedule.Name : string.Empty;
            yield return IsHeading ? "Id" : Identity;
            yield return IsHeading ? Constants.GroupNumber : GroupNumber;

            for (int column = 0; column < ScheduleData.SectionData.NumberOfColumns; column++)
                yield return ScheduleData.GetCellText(Number, column);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
