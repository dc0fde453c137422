namespace RevitTools.PanelAnnotations.TextAlignment
{
	public enum SelectedEl
	{
		/// <summary>
		/// TextNote is 0, so an unset SelectedEl reads TextNote.
		/// </summary>
		TextNote,
		IndependentTag,
		DetailLine
	}
}
