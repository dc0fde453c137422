using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelCivil3D.GeometryExport;

[Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
public class Command : CommandProxy, IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        UIDocument uiDocument = commandData.Application.ActiveUIDocument;

        // Start must run before SetupForm because it creates ExportForm and sets
        // Service.UIDocument, which SetupForm reads.
        Service.Start(uiDocument.Application);
        Service.ExportForm.SetupForm();
        
        if (Service.ExportForm.ShowDialog() == true)
            Service.RunProcess();
        
        // Succeeded is returned whether the dialog was confirmed or cancelled.
        return Result.Succeeded;
    }
}
