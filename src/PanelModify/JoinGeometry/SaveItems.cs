using System;
using System.Collections.ObjectModel;

namespace RevitTools.PanelModify.JoinGeometry;

[Serializable]
public class SaveItems
{
	public ObservableCollection<AutoJoinItem> autojoinItems { get; set; } = new ObservableCollection<AutoJoinItem>();

	/// <summary>
	/// Both modes are on, and the list is empty, for any newly created instance.
	/// </summary>
	public bool rewriteJoins { get; set; } = true;

	public bool onlyOverLaps { get; set; } = true;
}
