using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelOpenings.Openings
{
    public class EnumOpenTypeConverter : IValueConverter
    {
        /// <summary>
        /// Maps a CustomOpeningType to the same-named CustomOpeningIntern member. Null, any other
        /// type, or an unlisted member returns null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CustomOpeningType)
            {
                switch ((CustomOpeningType)value)
                {
                    case CustomOpeningType.Rectangular:
                        {
                            return CustomOpeningIntern.Rectangular;
                        }
                    case CustomOpeningType.Circle:
                        {
                            return CustomOpeningIntern.Circle;
                        }
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// One-way only; converting back always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
