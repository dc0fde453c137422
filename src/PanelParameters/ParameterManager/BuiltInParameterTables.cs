namespace RevitTools.PanelParameters.ParameterManager
{
	public enum BindingOptionEnum
	{
		/// <summary>
		/// Instance is 0, so an unset binding reads Instance, not Invalid.
		/// </summary>
		Instance,
		Type,
		Invalid
	}
	public enum FilterByEnum
	{
		ByGroupAssociation,
		ByDataType
	}
}
