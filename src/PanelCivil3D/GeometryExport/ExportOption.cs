namespace RevitTools.PanelCivil3D.GeometryExport;

/// <summary>
/// What the export takes: the selected elements or the checked categories, of the active view or
/// of the whole document.
/// </summary>
public class ExportOption
{
    public PropertyElements Elements { get; }

    public PropertyView View { get; }

    public ExportOption(PropertyElements elements, PropertyView view)
    {
        Elements = elements;
        View = view;
    }
}

public enum PropertyElements
{
    Elements,
    Category
}

public enum PropertyView
{
    View,
    Document
}
