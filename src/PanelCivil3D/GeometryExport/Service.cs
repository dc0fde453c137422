using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelCivil3D.GeometryExport;

/// <summary>
/// Keeps per-run state in static fields. Start overwrites them, so RunProcess works on the document
/// that was active at Start.
/// </summary>
public class Service
{
    public static Autodesk.Revit.UI.UIApplication UIApplication;
    public static Autodesk.Revit.UI.UIDocument UIDocument;
    public static Autodesk.Revit.DB.Document Document;
    public static View3DContainer View3D;

    /// <summary>
    /// The DWG file the export writes, chosen in the save dialog.
    /// </summary>
    public static string SavePath;
       
    public static void Start(UIApplication uiApplication)
    {
        InitializeProperties(uiApplication);
    }

    private static void InitializeProperties(UIApplication uiApplication)
    {
        UIApplication = uiApplication;
        UIDocument = uiApplication.ActiveUIDocument;
        Document = uiApplication.ActiveUIDocument.Document;
    }

    /// <summary>
    /// Sets the export view up in a transaction group that is rolled back once the file is written,
    /// so the model is left as it was.
    /// </summary>
    public static void RunProcess(VM_ExportSettings settings)
    {
        View activeView = Document.ActiveView;
        using (TransactionGroup group = new TransactionGroup(Document, Localization.ToolTitle))
        {
            group.Start(Localization.ToolTitle);
            using (Transaction transaction = new Transaction(Document, Localization.ToolTitle))
            {
                transaction.Start();

                // If the view can't be had, shows an error and stops before any view property is
                // changed.
                if (!InitializeView3D()) return;

                // Turns the section box off so it does not clip the geometry, and sets fine detail
                // so the fullest geometry is exported.
                View3D.View3D.IsSectionBoxActive = false;
                View3D.View3D.DetailLevel = ViewDetailLevel.Fine;
                ShowOnly(View3D.View3D, GetExportedIds(settings, activeView));
                transaction.Commit();
            }

            // Only this one 3D view is exported. Folder and base name are split out of SavePath.
            List<ElementId> viewIds = new List<ElementId> { View3D.View3D.Id };
            Document.Export(Path.GetDirectoryName(SavePath), Path.GetFileNameWithoutExtension(SavePath), viewIds, Dataset.DWGExportOptions);
            group.RollBack();
        }
    }

    /// <summary>
    /// The model elements the option takes: the selected ones or those of the checked categories,
    /// among what the active view shows or in the whole document.
    /// </summary>
    private static HashSet<ElementId> GetExportedIds(VM_ExportSettings settings, View activeView)
    {
        ExportOption option = settings.GetExportOption();
        FilteredElementCollector scope = option.View == PropertyView.View
            ? new FilteredElementCollector(Document, activeView.Id)
            : new FilteredElementCollector(Document);
        scope.WhereElementIsNotElementType();
        if (option.Elements == PropertyElements.Elements)
        {
            ICollection<ElementId> selected = settings.Selection.GetElementIds();
            return new HashSet<ElementId>(scope.ToElementIds().Where(selected.Contains));
        }
        return new HashSet<ElementId>(scope.WherePasses(settings.Items.Where(i => i.Checked).ToList().GetFilter()).ToElementIds());
    }

    /// <summary>
    /// Hides in the view every element it shows that is not exported.
    /// </summary>
    private static void ShowOnly(View view, HashSet<ElementId> exported)
    {
        List<ElementId> hidden = new FilteredElementCollector(Document, view.Id)
            .WhereElementIsNotElementType()
            .Where(e => !exported.Contains(e.Id) && e.CanBeHidden(view))
            .Select(e => e.Id)
            .ToList();
        if (hidden.Count > 0)
            view.HideElements(hidden);
    }

    private static bool InitializeView3D()
    {
        View3D = new View3DContainer(Document);
        if (View3D.View3D != null) return true;
        TaskDialog.Show(Localization.ToolTitle, Localization.ViewCreationError);
        return false;
    }
}
