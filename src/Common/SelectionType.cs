namespace RevitTools.Ribbon
{
    /// <summary>
    /// How a command takes its elements: picked one by one, or the current selection.
    /// </summary>
    public enum SelectionType
    {
        Click,
        Selection
    }
}
