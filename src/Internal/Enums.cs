namespace RevitTools.Internal
{
	public enum RibbPanels
	{
		PanelProject,
		PanelCivil3D,
		PanelParameters,
		PanelFilter,
		PanelModify,
		PanelFloors,
		PanelAnnotations,
		PanelRooms,
		PanelViews,
		PanelSheets,
		PanelOnline,
		PanelSetup,
		PanelAccount,
		PanelDucts,
		PanelParametersMEP,
		/// <summary>
		/// None sits last; inserting panels above it changes its numeric value.
		/// </summary>
		None
	}
	public enum RibbTabs
	{
		Standard,
		MEP
	}
}
