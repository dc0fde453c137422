namespace RevitTools.PanelParameters.FamilyParameters
{
	public enum ParameterSource
	{
		/// <summary>
		/// Starts at 1; FamilyParameter is 2, BuiltIn 3, and 0 names nothing.
		/// </summary>
		Shared = 1,
		FamilyParameter,
		BuiltIn
	}
}
