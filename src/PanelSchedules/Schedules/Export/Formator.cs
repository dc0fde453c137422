using System;
using Autodesk.Revit.DB;
using RevitTools.Helpers;
using RevitTools.Helpers.Converter;

namespace RevitTools.PanelSchedules.Schedules.Export
{
    public class Formator
    {
        public object GetFormated(string value)
        {
            return GetFormated(value, null);
        }

        public object GetFormated(string value, Parameter source)
        {
            var unitUtils = new RevitTools.PanelSchedules.Schedules.RUnitUtils(source?.Element?.Document);
            if (unitUtils.IsDimension(source))
            {
                double converted = unitUtils.ConvertToInternalUnits(Convert.ToDouble(value), UnitType.UT_Length);
                return Math.Round(converted, 3);
            }


            object result = null;
            // Integer is tried before double, so "12" stays an int. Unparsable text is returned as
            // the string.
            if (IsInteger(value, out result)) return result;
            if (IsDouble(value, out result)) return result;


            return value;
        }

        private bool IsInteger(string value, out object result)
        {
            int intNumber;
            bool successFul = int.TryParse(value, out intNumber);

            result = intNumber;
            return successFul;
        }

        private bool IsDouble(string value, out object result)
        {
            // Dots become the current culture's decimal separator before parsing with the current culture.
            if (value.Contains(".")) value = value.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            double dblNumber;
            bool successFul = double.TryParse(value, out dblNumber);

            result = dblNumber;
            return successFul;
        }


        /// <summary>
        /// Returns 0 for null or unparsable text.
        /// </summary>
        public static int ToInteger(string value)
        {
            int converted = 0;
            int.TryParse(value, out converted);

            return converted;
        }
    }
}
