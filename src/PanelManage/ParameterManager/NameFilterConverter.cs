using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelManage.ParameterManager
{
    /// <summary>
    /// True for non-strings and for strings of 3 characters or fewer, false for longer ones. For
    /// example, "abc" gives true and "abcd" gives false. ConvertBack uses the same rule.
    /// </summary>
    public class NameFilterConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (!(value is string text))
        return true;
      if (text.Length > 3)
        return false;
      return true;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (!(value is string text))
        return true;
      if (text.Length > 3)
        return false;
      return true;
    }
  }
}
