using Autodesk.Revit.DB;
using System;
using System.Globalization;

namespace RevitTools.Internal.Extensions
{
    /// <summary>
    /// Turns the texts of imported cells into parameter values.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The number in the text, read with a dot or a comma as decimal sign; NaN when there is none.
        /// </summary>
        public static double GetADouble(this string text)
        {
            return double.TryParse(text?.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : double.NaN;
        }

        /// <summary>
        /// "Yes"/"True"/"1" give 1, anything else 0.
        /// </summary>
        public static int ConvertYesNoToInt(this string text)
        {
            return text.ConvertStringToYesNo() ? 1 : 0;
        }

        public static bool ConvertStringToYesNo(this string text)
        {
            var value = text?.Trim();
            return string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || value == "1";
        }

        public static string Truncate(this string text, int length)
        {
            return text == null || text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>
        /// Reads an element id from its number; false when the text is none.
        /// </summary>
        public static bool Parse(this string text, out ElementId elementId)
        {
            elementId = int.TryParse(text, out int id) ? new ElementId(id) : null;
            return elementId != null;
        }
    }
}
