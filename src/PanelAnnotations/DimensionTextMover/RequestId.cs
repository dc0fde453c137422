namespace RevitTools.PanelAnnotations.DimensionTextMover
{
	public enum RequestId
	{
		/// <summary>
		/// None is 0, so default(RequestId) is None.
		/// </summary>
		None,
		UserSelection,
		RunMainProcess,
		ResetTextPosition
	}
}
