namespace RevitTools.PanelDucts.DuctRenumber
{
	public enum RequestId
	{
		/// <summary>
		/// None is 0, the value an unassigned RequestId holds.
		/// </summary>
		None,
		GetSelection,
		RenumberOKSelected
	}
}
