using System;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// The option a settings file may hold beside its rows: "False" in autoJoinAllAttached makes the
/// window take the basic settings file instead of the default one.
/// </summary>
[Serializable]
public class JoinItemSetting
{
	public string autoJoinAllAttached { get; set; }

	/// <summary>
	/// The names of rows saved under an older version. The join uses the rows' category ids; the
	/// name is only shown, so it is kept as it was saved.
	/// </summary>
	public static string convertName_2021_2024(string name)
	{
		return name;
	}
}
