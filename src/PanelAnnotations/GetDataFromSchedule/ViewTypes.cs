namespace RevitTools.PanelAnnotations.GetDataFromSchedule
{
	public enum ViewTypes
	{
		/// <summary>
		/// Values are explicit and negative; an unset field is 0, which matches no member.
		/// </summary>
		FloorPlan = -8,
		Front = -7,
		Back = -6
	}
}
