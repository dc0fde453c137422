namespace RevitTools.PanelFilter.ExtendedFilter;

using Autodesk.Revit.DB;

/// <summary>
/// Reads the elements of the filter tree back from the document.
/// </summary>
public class ExtendedFilterDocumentReader
{
    private readonly Document document;

    public ExtendedFilterDocumentReader(Document document)
    {
        this.document = document;
    }

    /// <summary>
    /// The element with this id, or null when the document no longer holds it.
    /// </summary>
    public Element GetElement(ElementId id)
    {
        return document.GetElement(id);
    }
}
