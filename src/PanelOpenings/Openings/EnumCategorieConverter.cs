using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelOpenings.Openings
{
    public class EnumCategorieConverter : IValueConverter
    {
        /// <summary>
        /// Maps each of the five CustomCategories members to the same-named CustomCategorieIntern
        /// member. Another type, or a member with no case here, returns null, so a new category
        /// needs its own case.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CustomCategories)
            {
                switch ((CustomCategories)value)
                {
                    case CustomCategories.Model:
                        {
                            return CustomCategorieIntern.Model;
                        }
                    case CustomCategories.Architecture:
                        {
                            return CustomCategorieIntern.Architecture;
                        }
                    case CustomCategories.Structure:
                        {
                            return CustomCategorieIntern.Structure;
                        }
                    case CustomCategories.MEP:
                        {
                            return CustomCategorieIntern.MEP;
                        }
                    case CustomCategories.All:
                        {
                            return CustomCategorieIntern.All;
                        }
                    default:
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// One-way only; ConvertBack always returns null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
