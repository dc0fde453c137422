namespace RevitTools.PanelAnnotations.TypeLegend
{
	public enum CreationStatus
	{
		/// <summary>
		/// NotProceeded is 0, so an untouched status reads NotProceeded, not Error.
		/// </summary>
		NotProceeded,
		Success,
		Error
	}
}
