namespace RevitTools.PanelFilter.ExtendedFilter;

using Autodesk.Revit.DB;
using RevitTools.Properties;

/// <summary>
/// The filter's settings, read from the user settings of the add-in.
/// </summary>
public class ExtendedFilterSettingManager
{
    private readonly Document document;

    /// <summary>
    /// The scope the form opens with: "view", "selection", "project" or "none".
    /// </summary>
    public string StartingPosition { get; private set; }

    public bool DefaultGroupBy { get; private set; }

    /// <summary>
    /// The module string the tree's root nodes are built from; null when none is stored.
    /// </summary>
    public string PanelModule { get; private set; }

    /// <summary>
    /// The class that reads the elements of a scope: "TreeFilter" or the default.
    /// </summary>
    public string ViewModule { get; private set; }

    public ExtendedFilterSettingManager(Document document)
    {
        this.document = document;
    }

    public void ReadSettings()
    {
        StartingPosition = Settings.Default.ExtendedFilterStartingPosition;
        DefaultGroupBy = Settings.Default.ExtendedFilterDefaultGroupBy;
        PanelModule = string.IsNullOrEmpty(Settings.Default.ExtendedFilterPanelModule) ? null : Settings.Default.ExtendedFilterPanelModule;
        ViewModule = Settings.Default.ExtendedFilterViewModule;
    }
}
