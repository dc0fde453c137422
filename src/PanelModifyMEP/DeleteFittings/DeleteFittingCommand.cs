using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.PanelDucts.DeleteFittings;

namespace RevitTools.PanelModifyMEP.DeleteFittings
{
    /// <summary>
    /// Opens the fittings window on the active document; the window opens its own transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class DeleteFittingCommand : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            // Context gets this session's application before the window is built and shown.
            Context.UIApplication = UIApplication;

            DeleteFitting_Form form = new DeleteFitting_Form { uiApp = UIApplication, uiDoc = UIDocument, document = Document, view = Document.ActiveView };
            // The family list is filled before the modal dialog opens. ShowDialog blocks until the
            // window closes.
            form.fillFamilies();
            form.ShowDialog();
            return Result.Succeeded;
        }
    }
}
