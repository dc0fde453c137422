using System.ComponentModel;

namespace RevitTools.Internal;

public enum Language
{
    CZ,
    FI,
    FR,
    NL,
    PL,
    Invalid
}

public enum Theme
{
    Light,
    Dark,
    Invalid
}

/// <summary>
/// The ribbon tabs. BIMTools, AllElements and RevitTools are the names other parts use for the
/// standard and the MEP tab.
/// </summary>
public enum Tab
{
    [Description("RevitTools")]
    Standard,
    [Description("RevitTools MEP")]
    MEP,
    [Description("Add-Ins")]
    AddIns,
    AllPanels,
    BIMTools = Standard,
    AllElements = MEP,
    RevitTools = Standard
}

/// <summary>
/// Values are explicit and not contiguous. Keep them unchanged when adding members.
/// </summary>
public enum Region
{
    CZ = 104,
    EU = 139,
    Both = 140
}

/// <summary>
/// Trial is 0, so default(LicenseType) is Trial, not Invalid.
/// </summary>
public enum LicenseType
{
    Trial = 0,
    Free = 1,
    Full = 2,
    Invalid = 3,
    // The licensed products a feature's inline text knows (FeatureData.InlineText).
    Basis,
    Professional,
    Gold,
    LPG_Supporter,
    LPG_Promodel,
    NCDRUG_Gratis,
    Diamond
}

public enum RequestId
{
    None,
    LicenseChanged,
    AccountChanged
}

public enum PluginUnits
{
    None,
    Imperial,
    Metric
}
