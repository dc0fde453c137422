namespace RevitTools.PanelAnnotations.Doors
{
	public enum DoorSwing
	{
		Left,
		Right,
		/// <summary>
		/// Left is 0, so an unset DoorSwing reads Left, not Invalid.
		/// </summary>
		Invalid
	}
	public enum DoorType
	{
		Single,
		Double,
		Invalid
	}
}
