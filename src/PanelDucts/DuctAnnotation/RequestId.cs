namespace RevitTools.PanelDucts.DuctAnnotation
{
	public enum RequestId
	{
		/// <summary>
		/// None is 0 and is what default(RequestId) gives.
		/// </summary>
		None,
		RunMainProcess,
		DeleteSymbols
	}
}
