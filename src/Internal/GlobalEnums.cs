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

public enum Tab
{
    Standard,
    MEP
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
    Invalid = 3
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
