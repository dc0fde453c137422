using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// Owns the temporary 3D view for one command run. The constructor creates the view, and
/// RemoveView3D must delete it afterwards.
/// </summary>
public class View3DContainer
{
    private Document Document;

    private View3D Original;

    private View3D Duplicated;

    public View3D View3D => this.Duplicated;

    /// <summary>
    /// Starts and commits its own transactions, so no other transaction may be open on the document
    /// when this runs.
    /// </summary>
    public View3DContainer(Document document)
    {
        Document = document;
        InitializeView3D();
    }

    private void InitializeView3D()
    {
        // Takes the first non-template 3D view for which AnyHiddenCategories is false. Which view
        // that is depends on the collector's order.
        foreach (View3D item in from v in new FilteredElementCollector(Document).WhereElementIsNotElementType()
                     .OfClass(typeof(View3D)).ToElements().Cast<View3D>()
                 where !v.IsTemplate
                 where !AnyHiddenCategories(v)
                 select v)
        {
            Original = item;
            break;
        }

        // With no matching view, a fresh isometric view replaces the duplicate.
        if (Original == null)
        {
            CreateDefault3DView();
        }
        else
        {
            DuplicateView(Original);
            UnhideCategories(Duplicated);
        }
    }

    private void DuplicateView(View3D view3D)
    {
        using (Transaction transaction = new Transaction(Document, "DuplicateView"))
        {
            transaction.Start();
            // View names must be unique in a document, so a leftover view with this name makes the
            // assignment throw.
            string name = view3D.Name + "_RoomFinishes";
            ElementId defaultElementTypeId =
                Document.GetDefaultElementTypeId(ElementTypeGroup.ViewType3D);
            // A new view of the default 3D type. Only the name is taken from the original.
            Duplicated = View3D.Create(Document, defaultElementTypeId);
            Duplicated.Name = name;
            Duplicated.IsSectionBoxActive = false;
            using (RevitLinkOverrideCmd revitLinkOverrideCmd = new RevitLinkOverrideCmd())
            {
                if (!revitLinkOverrideCmd.RevitLinkOverrideView(Document, Duplicated, false, out var viewTemplateId))
                {
                    Duplicated.ViewTemplateId = viewTemplateId;
                }
            }

            transaction.Commit();
        }
    }

    private void CreateDefault3DView()
    {
        using (Transaction transaction = new Transaction(Document, "CreateDefault3DView"))
        {
            transaction.Start();
            Duplicated = View3D.CreateIsometric(Document,
                Document.GetDefaultElementTypeId(ElementTypeGroup.ViewType3D));
            Duplicated.Name = "{3D}_RoomFinishes";
            transaction.Commit();
        }
    }

    private bool AnyHiddenCategories(View3D view3D)
    {
        foreach (Category category in view3D.Document.Settings.Categories)
        {
            if (view3D.GetCategoryHidden(category.Id)) return true;
        }

        return false;
    }

    private void UnhideCategories(View3D view3D)
    {
        using (Transaction transaction = new Transaction(Document, "UnhideCategories"))
        {
            transaction.Start();
            foreach (Category category in view3D.Document.Settings.Categories)
            {
                view3D.SetCategoryHidden(category.Id, false);
            }

            transaction.Commit();
        }
    }

    public void RemoveView3D()
    {
        // Document.Delete needs an open transaction, which the caller must provide.
        Document.Delete(Duplicated.Id);
    }
}
