using Autodesk.Revit.DB;
using RevitTools.PanelManage.ParameterManager;

namespace RevitTools.Common.ExtensionMethods
{
    /// <summary>
    /// The texts the parameter manager shows for groups, data types, bindings and kinds.
    /// </summary>
    public static class DisplayExtensions
    {
        public static string GetName(this BuiltInParameterGroup group)
        {
            return LabelUtils.GetLabelFor(group);
        }

        public static string ToDisplayString(this ForgeTypeId dataType)
        {
            return LabelUtils.GetLabelForSpec(dataType);
        }

        /// <summary>
        /// Binding options without a localized text fall back to the enum member's name.
        /// </summary>
        public static string ToDisplayString(this BindingOptionEnum bindingOption)
        {
            switch (bindingOption)
            {
                case BindingOptionEnum.Instance:
                    return Localization.Instance;
                case BindingOptionEnum.Type:
                    return Localization.Type;
                default:
                    return bindingOption.ToString();
            }
        }

        public static string ToDisplayString(this ParameterKindEnum parameterKind)
        {
            switch (parameterKind)
            {
                case ParameterKindEnum.SharedParameter:
                    return Localization.SharedParameter;
                case ParameterKindEnum.ProjectParameter:
                // A plain parameter is shown with the same text as a project parameter. Kinds
                // without a text fall back to the member's name.
                case ParameterKindEnum.Parameter:
                    return Localization.ProjectParameter;
                default:
                    return parameterKind.ToString();
            }
        }
    }
}

namespace RevitTools.Common.Logging
{
    /// <summary>
    /// The timestamp is local time in sortable form. Place names where the error was caught.
    /// </summary>
    public static class RLogger
    {
        public static void Error(string place, System.Exception exception)
        {
            System.Diagnostics.Trace.WriteLine($"{System.DateTime.Now:s} {place}: {exception}");
        }
    }
}
