using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds one ScheduleItem per element to copy, in ElementsToCopy order, and assigns sort groups
    /// from them.
    /// </summary>
    public class ScheduleItems
    {
        private ScheduleData ScheduleData;
private List<ScheduleItem> Items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleItems(ScheduleData scheduleData)
        {
            this.InitializeProperties(scheduleData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties(ScheduleData scheduleData)
            {
                this.ScheduleData = scheduleData;
                this.Items = new List<ScheduleItem>();
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeItems()
            {
                // Cleared first so a repeated call rebuilds the list instead of appending the same
                // elements again.
                this.Items.Clear();

                foreach (Element element in this.ScheduleData.ElementsToCopy)
                {
                    this.Items.Add(new ScheduleItem(element));
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeSortFields(ScheduleFields scheduleFields, int firstDataRow)
            {
                foreach (ScheduleItem item in this.Items)
                {
                    string idText = item.IdText;

                    // An item without an identity gets no sort value and no Hidden text.
                    if (idText == "")
                    {
                        continue;
                    }

                    // Only firstDataRow is scanned, across every column. The first column whose
                    // text equals the identity wins.
                    for (int fieldIndex = 0; fieldIndex
                         < this.ScheduleData.TableData.NumberOfColumns; fieldIndex++)
                    {
                        TableCell cell
                            = this.ScheduleData.TableData.GetCellText(
                                firstDataRow, fieldIndex);

                        if (cell.Text == idText)
                        {
                            ScheduleSheetInstance scheduleInstance
                                = this.ScheduleData.Schedule.GetSheetInstance(
                                    firstDataRow);

                            string value
                                = scheduleInstance.get_Parameter(
                                    Execute.AddinParameters.Sort).AsString();

                            this.ScheduleData.Schedule.GetSheetInstance(firstDataRow)
                                .get_Parameter(Execute.AddinParameters.Hidden)
                                .Set($"Id: '{idText}' Sort: '{value}'");

                            // The sort value is the current size of the item's group. For example,
                            // three items already in group 0 give SetSort(3), which also moves
                            // this item to group 3.
                            item.SetSort(this.GetGroup(item.GroupNumber).Count);

                            break;
                        }
                    }
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeGroups()
            {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScheduleItem TryGetItem(string value)
            {
                // Returns the first item with that identity, or null when none has it. Later items
                // with the same identity are never returned.
                foreach (ScheduleItem item in this.Items)
                {
                    if (item.IdText == value)
                    {
                        return item;
                    }
                }

                return null;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ScheduleItem> GetGroup(int groupNumber)
            {
                // A new list is built on every call. It is empty when no item is in the group.
                List<ScheduleItem> result = new List<ScheduleItem>();
                foreach (ScheduleItem item in this.Items)
                {
                    if (item.GroupNumber == groupNumber)
                    {
                        result.Add(item);
                    }
                }

                return result;
            }
    }
}
