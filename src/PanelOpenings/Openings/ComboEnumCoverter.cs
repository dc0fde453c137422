using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelOpenings.Openings
{
    public class ComboEnumCoverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // uživatel v comboboxu zadal novou hodnotu a tu chci prevést na CustomOpeningType
            if (value is string)
            {
                string data = System.Convert.ToString(value);
                // Exact, case-sensitive match against the Rozmer and Prumer settings. Any other
                // text, including an empty string, returns null.
                if (data == Settings.Default.Rozmer)
                    return CustomOpeningType.Rectangular;
                else if (data == Settings.Default.Prumer)
                    return CustomOpeningType.Circle;
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the enum member's name, e.g. "Circle", not the Prumer setting text.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CustomOpeningType)
                return System.Convert.ToString(((CustomOpeningType)value));
            else
                return null;
        }
    }
}
