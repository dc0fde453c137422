namespace RevitTools.PanelText.TextAlignment
{
    /// <summary>
    /// TextNote is 0, so an unset selection kind reads as TextNote.
    /// </summary>
    public enum SelectedEl
    {
        TextNote,
        IndependentTag,
        DetailLine
    }
}
