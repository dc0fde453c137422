using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelOpenings.Openings
{
    public class EnumCategorieArchConverter : IValueConverter
    {
        /// <summary>
        /// Maps Rozdelovac, Ventilator and Otvor to the matching CustomCategorieArchIntern members.
        /// Any other input, or a member with no case here, returns null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CustomCategoriesArch)
            {
                switch ((CustomCategoriesArch)value)
                {
                    case CustomCategoriesArch.Rozdelovac:
                        {
                            return CustomCategorieArchIntern.Rozdelovac;
                        }
                    case CustomCategoriesArch.Ventilator:
                        {
                            return CustomCategorieArchIntern.Ventilator;
                        }
                    case CustomCategoriesArch.Otvor:
                        {
                            return CustomCategorieArchIntern.Otvor;
                        }
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// No reverse mapping; always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
