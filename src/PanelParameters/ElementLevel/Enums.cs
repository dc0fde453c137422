namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Whether the level goes into a parameter the project has or into one created for it.
    /// </summary>
    public enum ElementParameterType
    {
        ExistingProjectParameter,
        NewProjectParameter
    }

    /// <summary>
    /// Which elements are written: the selection, those of the active view or all of the project.
    /// </summary>
    public enum CollectorType
    {
        SelectedElements,
        AllElementsInView,
        AllElementsInProject
    }
}
