namespace RevitTools.PanelParameters.CopyColumns
{
	public enum RequestId
	{
		/// <summary>
		/// None is 0, so default(RequestId) is None.
		/// </summary>
		None,
		DocumentSaveEvent
	}
}
