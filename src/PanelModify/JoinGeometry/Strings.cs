namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// The join window's messages.
/// </summary>
public static class Strings
{
	public static string NonFoundCat => Localization.ResourceManager.GetString("NonFoundCat", Localization.Culture);
}
