namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// The standard names of the coordinate parameters: the labels the dialog gives them.
/// </summary>
public static class ParameterNames
{
    public static string GlobalXCoordinate => Localization.TbGlobalX;
    public static string GlobalYCoordinate => Localization.TbGlobalY;
    public static string GlobalZCoordinate => Localization.TbGlobalZ;
    public static string LocalXCoordinate => Localization.TbLocalX;
    public static string LocalYCoordinate => Localization.TbLocalY;
    public static string LocalZCoordinate => Localization.TbLocalZ;
}
