namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// The join window's current options.
/// </summary>
public static class curd
{
	/// <summary>
	/// "True": the window shows the default settings file when it opens and writes the list back
	/// to it on Join.
	/// </summary>
	public static string autoJoinSaveLoadSettings = "True";
}
