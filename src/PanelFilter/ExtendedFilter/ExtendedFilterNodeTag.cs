namespace RevitTools.PanelFilter.ExtendedFilter;

/// <summary>
/// What a grouping node of the filter tree stands for. Element nodes carry the element's id (an
/// int) instead.
/// </summary>
public enum ENodeCategory
{
    Root,
    Type,
    Category,
    Family,
    ElementType
}

/// <summary>
/// The Tag of a grouping node: its kind and what it groups by (a class, a category name, a name).
/// </summary>
public class ExtendedFilterNodeTag
{
    public ENodeCategory nodeCategory;

    public object userTag;

    public ExtendedFilterNodeTag(ENodeCategory nodeCategory, object userTag)
    {
        this.nodeCategory = nodeCategory;
        this.userTag = userTag;
    }
}
