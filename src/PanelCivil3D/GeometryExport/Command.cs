using System.Windows;
using System.Windows.Forms;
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

        // Start must run before SetupForm because it sets Service.UIDocument, which SetupForm
        // reads.
        Service.Start(uiDocument.Application);
        ExportSettingsForm exportForm = new ExportSettingsForm();
        exportForm.SetupForm();

        // The export runs once the dialog is confirmed and a file is chosen.
        if (exportForm.ShowDialog() == true)
        {
            SaveFileDialog saveFileDialog = Utils.GetSaveFileDialog();
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Service.SavePath = saveFileDialog.FileName;
                Service.RunProcess(exportForm.VM_ExportSettings);
            }
        }
        
        // Succeeded is returned whether the dialog was confirmed or cancelled.
        return Result.Succeeded;
    }
}
