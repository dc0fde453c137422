namespace RevitTools.PanelDucts.DuctDescription
{
	public enum Typ
	{
		/// <summary>
		/// Hranaty is 0, so an unset Typ reads Hranaty.
		/// </summary>
		Hranaty,
		Kruhovy
	}
}
