using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelLegends.TypeLegend
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  public class Localization
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Localization()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (Localization.resourceMan == null)
          Localization.resourceMan = new ResourceManager("RevitTools.PanelLegends.TypeLegend.Localization", typeof (Localization).Assembly);
        return Localization.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.resourceCulture;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        Localization.resourceCulture = value;
      }
    }

    public static string ApplicationTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ApplicationTitle", Localization.resourceCulture);
      }
    }

    public static string CancelButtonTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CancelButtonTitle", Localization.resourceCulture);
      }
    }

    public static string CaptionLegend
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CaptionLegend", Localization.resourceCulture);
      }
    }

    public static string CaptionSheet
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CaptionSheet", Localization.resourceCulture);
      }
    }

    public static string CaptionSchedule
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CaptionSchedule", Localization.resourceCulture);
      }
    }

    public static string CategoryGroupBoxText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CategoryGroupBoxText", Localization.resourceCulture);
      }
    }

    public static string CloseButtonTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CloseButtonTitle", Localization.resourceCulture);
      }
    }

    public static string DataGridParameters_GroupColumn
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("DataGridParameters_GroupColumn", Localization.resourceCulture);
      }
    }

    public static string DataGridParameters_ParameterColumn
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("DataGridParameters_ParameterColumn", Localization.resourceCulture);
      }
    }

    public static string DataGridParameters_TextColumn
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("DataGridParameters_TextColumn", Localization.resourceCulture);
      }
    }

    public static string DataGridParameters_WidthColumn
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("DataGridParameters_WidthColumn", Localization.resourceCulture);
      }
    }

    public static string DataGridSchedulables_NameColumn
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("DataGridSchedulables_NameColumn", Localization.resourceCulture);
      }
    }

    public static string Error_ColumnWidthCaption
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_ColumnWidthCaption", Localization.resourceCulture);
      }
    }

    public static string Error_ColumnWidthValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_ColumnWidthValue", Localization.resourceCulture);
      }
    }

    public static string Error_FilterValueNotDouble
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_FilterValueNotDouble", Localization.resourceCulture);
      }
    }

    public static string Error_FilterValueNotInteger
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_FilterValueNotInteger", Localization.resourceCulture);
      }
    }

    public static string Error_NoSelectedParameters
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_NoSelectedParameters", Localization.resourceCulture);
      }
    }

    public static string Error_NoTitleBlockSelected
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_NoTitleBlockSelected", Localization.resourceCulture);
      }
    }

    public static string Error_NoTypeSelected
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_NoTypeSelected", Localization.resourceCulture);
      }
    }

    public static string Error_PreferencesFileUncomplete
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_PreferencesFileUncomplete", Localization.resourceCulture);
      }
    }

    public static string Error_SaveSettings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("Error_SaveSettings", Localization.resourceCulture);
      }
    }

    public static string ErrorCreatingSharedParameter
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ErrorCreatingSharedParameter", Localization.resourceCulture);
      }
    }

    public static string ErrorGeneratingResults
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ErrorGeneratingResults", Localization.resourceCulture);
      }
    }

    public static string ErrorLegendElementCheck
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ErrorLegendElementCheck", Localization.resourceCulture);
      }
    }

    public static string ErrorValidationFontSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ErrorValidationFontSize", Localization.resourceCulture);
      }
    }

    public static string ErrorValidationOffset
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ErrorValidationOffset", Localization.resourceCulture);
      }
    }

    public static string FilterByGroupBoxText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("FilterByGroupBoxText", Localization.resourceCulture);
      }
    }

    public static string GenerateButtonTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("GenerateButtonTitle", Localization.resourceCulture);
      }
    }

    public static string GenerateLegendFormTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("GenerateLegendFormTitle", Localization.resourceCulture);
      }
    }

    public static string GroupBoxSheetSettings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("GroupBoxSheetSettings", Localization.resourceCulture);
      }
    }

    public static string GroupBoxTableSettings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("GroupBoxTableSettings", Localization.resourceCulture);
      }
    }

    public static string GroupByGroupBoxText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("GroupByGroupBoxText", Localization.resourceCulture);
      }
    }

    public static string HelpUrl
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpUrl", Localization.resourceCulture);
      }
    }

    public static string CheckBoxUseFiltering
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CheckBoxUseFiltering", Localization.resourceCulture);
      }
    }

    public static string CheckBoxUseGrouping
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("CheckBoxUseGrouping", Localization.resourceCulture);
      }
    }

    public static string LabelSheetTableOffsetX
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LabelSheetTableOffsetX", Localization.resourceCulture);
      }
    }

    public static string LabelSheetTableOffsetY
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LabelSheetTableOffsetY", Localization.resourceCulture);
      }
    }

    public static string LabelScheduleCellFontSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LabelScheduleCellFontSize", Localization.resourceCulture);
      }
    }

    public static string LabelScheduleColumnFontSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LabelScheduleColumnFontSize", Localization.resourceCulture);
      }
    }

    public static string LabelScheduleTitleFontSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LabelScheduleTitleFontSize", Localization.resourceCulture);
      }
    }

    public static string LegendCreationError
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LegendCreationError", Localization.resourceCulture);
      }
    }

    public static string MenuItemLoadProfile
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("MenuItemLoadProfile", Localization.resourceCulture);
      }
    }

    public static string MenuItemOptions
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("MenuItemOptions", Localization.resourceCulture);
      }
    }

    public static string MenuItemSaveProfile
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("MenuItemSaveProfile", Localization.resourceCulture);
      }
    }

    public static string MenuItemClearProfile
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("MenuItemClearProfile", Localization.resourceCulture);
      }
    }

    public static string MenuItemSettings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("MenuItemSettings", Localization.resourceCulture);
      }
    }

    public static string OperatorNameBeginsWith
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameBeginsWith", Localization.resourceCulture);
      }
    }

    public static string OperatorNameBeginsWithNot
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameBeginsWithNot", Localization.resourceCulture);
      }
    }

    public static string OperatorNameContains
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameContains", Localization.resourceCulture);
      }
    }

    public static string OperatorNameContainsNot
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameContainsNot", Localization.resourceCulture);
      }
    }

    public static string OperatorNameEndsWith
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameEndsWith", Localization.resourceCulture);
      }
    }

    public static string OperatorNameEndsWithNot
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameEndsWithNot", Localization.resourceCulture);
      }
    }

    public static string OperatorNameEquals
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameEquals", Localization.resourceCulture);
      }
    }

    public static string OperatorNameIsGreater
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameIsGreater", Localization.resourceCulture);
      }
    }

    public static string OperatorNameIsGreaterOrEqual
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameIsGreaterOrEqual", Localization.resourceCulture);
      }
    }

    public static string OperatorNameIsLess
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameIsLess", Localization.resourceCulture);
      }
    }

    public static string OperatorNameIsLessOrEqual
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameIsLessOrEqual", Localization.resourceCulture);
      }
    }

    public static string OperatorNameNotEqual
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameNotEqual", Localization.resourceCulture);
      }
    }

    public static string OperatorNameParameterExists
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OperatorNameParameterExists", Localization.resourceCulture);
      }
    }

    public static string OptionsFormError
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OptionsFormError", Localization.resourceCulture);
      }
    }

    public static string OptionsFormTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("OptionsFormTitle", Localization.resourceCulture);
      }
    }

    public static string ParametersGroupBoxText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ParametersGroupBoxText", Localization.resourceCulture);
      }
    }

    public static string PreferencesErrorCaption
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("PreferencesErrorCaption", Localization.resourceCulture);
      }
    }

    public static string PreferencesErrorPluginName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("PreferencesErrorPluginName", Localization.resourceCulture);
      }
    }

    public static string PreferencesErrorPluginVersion
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("PreferencesErrorPluginVersion", Localization.resourceCulture);
      }
    }

    public static string ProjectTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("ProjectTitle", Localization.resourceCulture);
      }
    }

    public static string RibbonButtonLegendToolTip
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("RibbonButtonLegendToolTip", Localization.resourceCulture);
      }
    }

    public static string SaveButtonTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("SaveButtonTitle", Localization.resourceCulture);
      }
    }

    public static string SubcategoryGrouBoxText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("SubcategoryGrouBoxText", Localization.resourceCulture);
      }
    }

    public static string TitleBlocksGroupBoxText
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("TitleBlocksGroupBoxText", Localization.resourceCulture);
      }
    }

    public static string LegendaType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LegendaType", Localization.resourceCulture);
      }
    }

    public static string LegendaTypu_description
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("LegendaTypu_description", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonButtonCloseContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonButtonCloseContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonButtonCloseTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonButtonCloseTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonButtonGenerateContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonButtonGenerateContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonButtonGenerateTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonButtonGenerateTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonCategoryComboContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonCategoryComboContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonCategoryComboTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonCategoryComboTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonFilterByComboContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonFilterByComboContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonFilterByComboTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonFilterByComboTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonFilterBySwitchContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonFilterBySwitchContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonFilterBySwitchTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonFilterBySwitchTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonGroupByComboContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonGroupByComboContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonGroupByComboTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonGroupByComboTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonGroupBySwitchContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonGroupBySwitchContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonGroupBySwitchTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonGroupBySwitchTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonOperatorComboContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonOperatorComboContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonOperatorComboTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonOperatorComboTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonParametersGridContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonParametersGridContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonParametersGridTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonParametersGridTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonSchedulablesGridContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonSchedulablesGridContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonSchedulablesGridTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonSchedulablesGridTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonSubCategoryComboContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonSubCategoryComboContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonSubCategoryComboTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonSubCategoryComboTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonTextBoxFilterValueContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonTextBoxFilterValueContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonTextBoxFilterValueTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonTextBoxFilterValueTitle", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonTitleBlockComboContent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonTitleBlockComboContent", Localization.resourceCulture);
      }
    }

    public static string HelpBaloonTitleBlockComboTitle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Localization.ResourceManager.GetString("HelpBaloonTitleBlockComboTitle", Localization.resourceCulture);
      }
    }
  }
}
