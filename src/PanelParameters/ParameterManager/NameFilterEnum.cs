namespace RevitTools.PanelParameters.ParameterManager
{
	public enum NameFilterEnum
	{
		/// <summary>
		/// All is 0, so a default filter reads All.
		/// </summary>
		All,
		BeginWith,
		EndWith,
		Equal,
		Contains,
		NotContains
	}
}
