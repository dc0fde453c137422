using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelManage.ParameterManager
{
    public class FilterByConverter : IValueConverter
  {
    /// <summary>
    /// False only for the exact, case-sensitive string "Parameter". Anything else, including null
    /// or a non-string, gives true. ConvertBack applies the same rule.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if ((value as string) == "Parameter")
        return false;
      return true;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if ((value as string) == "Parameter")
        return false;
      return true;
    }
  }
}
