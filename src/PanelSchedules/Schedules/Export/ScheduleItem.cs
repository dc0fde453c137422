/*
 * Holds one schedule element together with four text slots used to sort and group it. SortingData
 * keeps the slots, and its GroupNumber does two jobs. It is the item's group, and while the slots
 * are filled it picks which slot SetString writes, so callers set it with SetSort before each
 * SetString and restore it afterwards.
 */
using System;
using System.Text;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    // Estructura auxiliar que guarda los datos de cada elemento
    public class ScheduleItem
    {
        // Declara las propiedades generales de cada elemento
        public Element Element;
        private SortingData SortingData;
        /// <summary>
        /// Joins slots 4 down to 1, so slot 4 "A", slot 3 "B", slot 2 null and slot 1 "C" give
        /// "ABC". A null slot adds nothing, and the result is never null.
        /// </summary>
        public string IdText {
            get
            {
                return SortingData.GetString(4) + SortingData.GetString(3) +
                       SortingData.GetString(2) + SortingData.GetString(1) ?? "";
            }
        }
        public int GroupNumber {
            get
            {
                return SortingData.GroupNumber;
            }
            set
            {
                SortingData.GroupNumber = value;
            }
        }
        public bool Marked {
            get
            {
                return true;
            }
        }
        public bool InGroup {
            get
            {
                return false;
            }
        }

        public ScheduleItem(Element element)
        {
            this.Element = element;
            this.SortingData = new SortingData();
        }

        public void SetIdentity()
        {

        }
        public void SetSort(int groupNumber)
        {
            SortingData.GroupNumber = groupNumber;
        }
        public String GetString(int index)
        {
            return SortingData.GetString(index);
        }
        public bool SetString(String value)
        {
            return SortingData.SetString(value);
        }

        /// <summary>
        /// This is an overload, not an override of object.Equals, so collections and LINQ using
        /// default equality do not call it.
        /// </summary>
        public bool Equals(ScheduleItem item)
        {
            return SortingData.IsEqual(item);
        }
    }

    public class SortingData
    {
        string FirstSort;
        string SecondSort;
        string ThirdSort;
        string FourthSort;

        /// <summary>
        /// Besides naming the group, this selects the slot that SetString writes: 1 to 4 map to
        /// FourthSort through FirstSort.
        /// </summary>
        public int GroupNumber;

        // Constructor de clase
        public SortingData() { }


        // Estblece el valor dependiendo de el indice dado
        public bool SetString(string value)
        {
            // A GroupNumber outside 1 to 4 stores nothing, yet the method still returns true.
            switch (GroupNumber)
            {
                case 1:
                    FourthSort = value;
                    break;
                case 2:
                    ThirdSort = value;
                    break;
                case 3:
                    SecondSort = value;
                    break;
                case 4:
                    FirstSort = value;
                    break;
                default:
                    break;
            }

            return true;
        }

        // Devulve el valor en una posición dada
        public string GetString(int index)
        {
            // Index n returns the slot that SetString fills when GroupNumber is n. Any other index
            // gives null.
            switch (index)
            {
                case 1:
                    return FourthSort;
                case 2:
                    return ThirdSort;
                case 3:
                    return SecondSort;
                case 4:
                    return FirstSort;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Compares with ordinal string equality, so two null slots match and differences in case
        /// do not.
        /// </summary>
        public bool IsEqual(ScheduleItem item)
        {
            if ((FirstSort == item.GetString(4)) &&
                (SecondSort == item.GetString(3)) &&
                (ThirdSort == item.GetString(2)) &&
                (FourthSort == item.GetString(1)))
            {
                return true;
            }
            return false;
        }

    }
}
