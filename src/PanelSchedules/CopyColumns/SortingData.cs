using System;
using System.Text;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Four sort keys kept as text and exchanged as one semicolon-separated string.
    /// </summary>
    public class SortingData
    {
        private string FirstSort;
private string SecondSort;
        private string ThirdSort;
        private string FourthSort;

        public int GroupNumber;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SortingData()
        {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetString(string value)
            {
                // Null or fewer than four parts returns false and leaves the current keys
                // unchanged. Parts after the fourth are ignored, so "a;b;c;d;e" keeps a to d.
                if (value == null)
                {
                    return false;
                }

                string[] values = value.Split(';');

                if (values.Length < 4)
                {
                    return false;
                }

                this.FirstSort = values[0];
                this.SecondSort = values[1];
                this.ThirdSort = values[2];
                this.FourthSort = values[3];

                return true;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetString(int index)
                        {
                            return this.FirstSort + ';' + this.SecondSort + ';' + this.ThirdSort
                                + ';' + this.FourthSort?.Replace(" ", " ");
                        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEqual(ScheduleItem item)
            {
                // A null item is never equal.
                bool b = (item != null) && (item.GetString(0) == this.FirstSort)
                       && (item.GetString(1) == this.SecondSort)
                       && (item.GetString(2) == this.ThirdSort)
                       && (item.GetString(3) == this.FourthSort);
                return b;
            }
    }
}
