namespace RevitTools.PanelParameters.ParameterManager
{
	public enum GridViewControlsEnum
	{
		/// <summary>
		/// NameFilter is 0; members number 0 to 5 in listed order.
		/// </summary>
		NameFilter,
		NameFilterText,
		ParameterTypeFilter,
		ParameterGroupFilter,
		BindingOptionFilter,
		ParameterKindFilter
	}
}
