using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Autodesk.Revit.DB;

using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class ScheduleItems
    {
        private ScheduleData ScheduleData;

        private List<ScheduleItem> Items;

        public ScheduleItems (ScheduleData scheduleData)
        {
            InitializeProperties(scheduleData);
        }

        private void InitializeProperties(ScheduleData scheduleData)
        {
            this.ScheduleData = scheduleData;
            Items = new List<ScheduleItem>();
        }

        public void InitializeItems()
        {
            foreach(var element in ScheduleData.Elements)
            {
                Items.Add(new ScheduleItem(element));
            }
        }

        // Ordena los campos acorde a una jerarquía establecida para crear una lista de circuitos
        public void InitializeSortFields(ScheduleFields scheduleFields, int firstDataRow)
        {
            // Scans Items.Count rows from firstDataRow, comparing each item with every indexed
            // field in every row, so the work grows as rows times items times fields.
            for (int row = firstDataRow; row < firstDataRow + Items.Count; row++)
            {
                foreach(var item in Items)
                {
                    foreach(var idField in ScheduleData.Definition.GetFieldOrder()) {
                        int fieldIndex = scheduleFields.GetFieldIndex(idField);
                        if (fieldIndex < 0)
                        {
                            continue;
                        }

                        // The item's own value in the field (on its element or type) is matched
                        // against the row's cell.
                        if (item.Element.GetParameter(ScheduleData.GetCellParameter(row, fieldIndex)).FormatedValue?.ToString() == ScheduleData.GetCellText(row, fieldIndex))
                        {
                            // Guarda los datos de ordenación en cada posición
                            int groupNumber = item.GroupNumber;
                            // SetSort sets GroupNumber, which picks the slot SetString writes
                            // into, so the pair fills slots 1 to 4 with the row's texts of the 4
                            // fields to the left of the match; GroupNumber is then restored.
                            for (int indexSort = 1; indexSort <= 4; indexSort++)
                            {
                                item.SetSort(indexSort);
                                // fieldIndex minus indexSort can go below zero; that slot then
                                // gets no text.
                                item.SetString(fieldIndex - indexSort >= 0 ? ScheduleData.GetCellText(row, fieldIndex - indexSort) : null);
                            }
                            item.SetSort(groupNumber);
                        }
                    }
                }
            }
            
            // Orders items by the joined sort text; a null IdText sorts first.
            Items = Items.OrderBy(x => x.IdText).ToList();
        }

        // Inicializa los grupos de los elementos
        public void InitializeGroups()
        {
            bool isNull;
            int groupNumber = 0;

            // Starts at index 1, so the first item keeps group 0.
            for(int index = 1; index < Items.Count; index ++)
            {
                ScheduleItem item = Items[index];
                ScheduleItem previousItem = Items[index-1];

                isNull = true;
                for (int indexSortData = 1; indexSortData <= 4; indexSortData++)
                {
                    if (item.GetString(indexSortData) != null)
                    {
                        isNull = false;
                    }
                }

                if (isNull == false)
                {
                    // Only items whose four sort slots are all null are grouped; any item with
                    // sort data keeps its current group.
                    continue;
                }
                else if (item.Equals(previousItem) == false)
                {
                    // A new group starts whenever the sort data differs from the previous item's;
                    // otherwise the item joins the current group.
                    groupNumber++;
                    item.GroupNumber = groupNumber;
                    continue;
                }

                item.GroupNumber = groupNumber;
            }
        }

        /// <summary>
        /// The first item whose element has that name; exact compares case, otherwise case is
        /// ignored.
        /// </summary>
        public ScheduleItem GetByName(string name, bool exact)
        {
            var comparison = exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return Items.FirstOrDefault(item => string.Equals(item.Element.Name, name, comparison));
        }

        public ScheduleItem GetBasedOn(ElementId idElement)
        {

            foreach(var item in Items)
            {
                if(item.Element.Id == idElement)
                {
                    // Returns the first item with that element id, or null.
                    return item;
                }
            }

            return null;
        }
        public ScheduleItem GetBasedOn(int groupNumber)
        {

            foreach (var item in Items)
            {
                if (item.GroupNumber == groupNumber)
                {
                    // Returns the first item in the group, or null when no item has that number.
                    return item;
                }
            }

            return null;
        }
    }
}
