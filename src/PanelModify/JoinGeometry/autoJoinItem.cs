using System;

namespace RevitTools.PanelModify.JoinGeometry;

[Serializable]
public class AutoJoinItem
{
	public string cat1Nazev { get; set; }

	public string cat2Nazev { get; set; }

	public int cat1ID { get; set; }

	public int cat2ID { get; set; }

	public int cat1Count { get; set; }

	public int cat2Count { get; set; }

	/// <summary>
	/// Name with the document-wide count, e.g. "Walls" and 12 give "Walls (12)".
	/// </summary>
	public string cat1Display => cat1Nazev + " (" + cat1Count + ")";

	public string cat2Display => cat2Nazev + " (" + cat2Count + ")";
}
