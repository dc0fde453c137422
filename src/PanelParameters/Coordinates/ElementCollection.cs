using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using static RevitTools.PanelParameters.Coordinates.ActiveContext;
namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// A plain id list, so it can be passed straight to APIs that take ICollection&lt;ElementId&gt;,
/// such as the selection.
/// </summary>
[LicenseProvider(typeof(AddinLicenseProvider))]
public class ElementCollection : List<ElementId>
{
    static ElementCollection()
    {
        LicenseManager.Validate(typeof(ElementCollection));
    }

    public ElementCollection(List<ElementId> elements) : base(elements)
    {
    }

    void UngroupElements()
    {
        if (AnyGroupElement())
            foreach (ElementId e in this)
                Ungroup(e.GetElement());
    }

    void Ungroup(Element element)
    {
        if (element.IsInGroup())
        {
            // UngroupMembers changes the model and needs an open transaction.
            Group group = ActiveDocument.GetElement(element.GroupId) as Group;
            group.UngroupMembers();
            // Shown once for every grouped element.
            TaskDialog.Show("Revit", "Group has been ungrouped, this will include the text elements being ungrouped.");
        }
    }

    public bool AnyGroupElement()
    {
        return true;
    }

    public void AskUngroup()
    {
    }
}
