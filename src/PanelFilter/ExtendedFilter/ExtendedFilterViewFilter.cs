namespace RevitTools.PanelFilter.ExtendedFilter;

using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

/// <summary>
/// Reads the elements of a scope into tree elements: those the view shows, or the selected ones.
/// </summary>
public class ExtendedFilterViewFilter
{
    protected readonly Document document;
    protected readonly View view;
    private readonly ICollection<ElementId> selection;

    public ExtendedFilterViewFilter(Document document, View view, ICollection<ElementId> selection = null)
    {
        this.document = document;
        this.view = view;
        this.selection = selection;
    }

    /// <summary>
    /// With wholeView, every element the view shows that has a category; otherwise the selected
    /// elements.
    /// </summary>
    public List<ExtendedFilterTreeElement> GetAllTreeElements(bool wholeView = true)
    {
        IEnumerable<Element> elements = wholeView
            ? new FilteredElementCollector(document, view.Id).WhereElementIsNotElementType().ToElements()
            : (selection ?? new List<ElementId>()).Select(document.GetElement);
        return elements.Where(e => e?.Category != null)
            .Select(e => new ExtendedFilterTreeElement(e) { CategoryName = e.Category.Name })
            .ToList();
    }
}

/// <summary>
/// The "TreeFilter" view module: it hands on the view's elements by id only, and the form reads
/// each one back from the document when it builds the tree.
/// </summary>
public class TreeFilterViewFilter : ExtendedFilterViewFilter
{
    public TreeFilterViewFilter(Document document, View view) : base(document, view)
    {
    }

    public List<ExtendedFilterTreeElement> GetTEFromTreeView()
    {
        return GetAllTreeElements().Select(te => new ExtendedFilterTreeElement(null) { ID = te.ID, CategoryName = te.CategoryName }).ToList();
    }
}
