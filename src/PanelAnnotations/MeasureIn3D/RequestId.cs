namespace RevitTools.PanelAnnotations.MeasureIn3D
{
	public enum RequestId
	{
		/// <summary>
		/// None is 0, so a fresh or default RequestId reads None.
		/// </summary>
		None,
		PickPoints,
		PickEdge
	}
}
