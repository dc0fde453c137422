using System;
using System.Globalization;
using System.Windows.Data;

namespace RevitTools.PanelManage.ParameterManager
{
    public class BindingOptionBoolConverter : IValueConverter
  {
    /// <summary>
    /// None, null and non-enum values give false. "OnlyType" hides Instance and "OnlyInstance"
    /// hides Type. Any other parameter, including null, gives true for both. A non-string parameter
    /// throws on the cast.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (!(value is BindingOptionEnum bindingOptionEnum))
        return false;
      switch (bindingOptionEnum)
      {
        case BindingOptionEnum.None:
          return false;
        case BindingOptionEnum.Instance:
          if ((string)parameter == "OnlyType")
            return false;
          return true;
        case BindingOptionEnum.Type:
          if ((string)parameter == "OnlyInstance")
            return false;
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// One-way only.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
