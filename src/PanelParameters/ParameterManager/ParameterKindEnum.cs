namespace RevitTools.PanelParameters.ParameterManager
{
	public enum ParameterKindEnum
	{
		/// <summary>
		/// SharedParameter is 0, so an unset kind reads SharedParameter, not Invalid.
		/// </summary>
		SharedParameter,
		ProjectParameter,
		Invalid
	}
}
