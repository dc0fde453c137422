using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Media3D;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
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
    public static ExportSettingsForm ExportForm;
       
    public static void Start(UIApplication uiApplication)
    {
        InitializeProperties(uiApplication);
    }

    private static void InitializeProperties(UIApplication uiApplication)
    {
        UIApplication = uiApplication;
        UIDocument = uiApplication.ActiveUIDocument;
        Document = uiApplication.ActiveUIDocument.Document;
        View3D = new View3DContainer();
        ExportForm = new ExportSettingsForm();
    }
    public static void RunProcess()
    {
        // If SetView fails, shows an error and stops before any view property is changed.
        if (!InitializeView3D()) return;

        // Turns the section box off so it does not clip the geometry, and sets fine detail so the
        // fullest geometry is exported.
        View3D.View3d.IsSectionBoxActive = false;
        View3D.View3d.DetailLevel = ViewDetailLevel.Fine;
        View3D.View3d.GetOrientation();

        // Only this one 3D view is exported. Folder and base name are split out of
        // MainForm.SavePath.
        List<ElementId> viewIds = new List<ElementId> { View3D.View3d.Id };
        var option = ExportForm.VM_ExportSettings.GetExportOption();
        Document.Export(Path.GetDirectoryName(MainForm.SavePath), Path.GetFileNameWithoutExtension(MainForm.SavePath), viewIds, Dataset.DWGExportOptions);

        if (ExportForm.VM_ExportSettings.AllInActualViewChecked)
            View3D.View3d.CropBoxActive = true;

        // In element mode a second export is written to the same folder and name.
        if (ExportForm.VM_ExportSettings.OnlySelectedElementsChecked)
            Document.Export(Path.GetDirectoryName(MainForm.SavePath), Path.GetFileNameWithoutExtension(MainForm.SavePath), viewIds, Dataset.DWGExportOptions);
    }

    private static bool InitializeView3D()
    {
        if (View3D.SetView()) return true;
        TaskDialog.Show(Localization.ToolTitle, Localization.ViewCreationError);
        return false;
    }
}
