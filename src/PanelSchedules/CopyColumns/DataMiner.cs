using System.Collections.Generic;

namespace RevitTools.PanelSchedules.CopyColumns
{
    public class DataMiner
    {
        private CopyData CopyData;

        public DataMiner(CopyData copyData)
        {
        }

        private object GetTotal(List<ScheduleItem> items)
        {
            return null;
        }

        private object GetMin(List<ScheduleItem> items)
        {
            return null;
        }

        private object GetMax(List<ScheduleItem> items)
        {
            return null;
        }

        /// <summary>
        /// Row lookup for a group of items; the overload below reads the same row from a single
        /// item.
        /// </summary>
        public object GetValue(List<ScheduleItem> group, int row)
        {
            return null;
        }

        public object GetValue(ScheduleItem item, int row)
        {
            return null;
        }
    }
}
