using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Helper.Events;
using System.Linq;

namespace RevitTools.PanelDucts.DuctInsulation
{
    /// <summary>
    /// Opens the insulation form on the selected ducts; the form opens its own transactions.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            // The shared list is cleared first so ducts from an earlier run never stay in it. Only
            // ducts among the selection go in; other selected elements are dropped.
            RevitEvents.selectionforGrid.Clear();
            RevitEvents.selectionforGrid.AddRange(UIDocument.Selection.GetElementIds().Select(Document.GetElement).OfType<Duct>());

            // The using disposes the form once the modal dialog has closed.
            using (DuctTypesForm form = new DuctTypesForm { uiApp = UIApplication, uidoc = UIDocument, document = Document, view = Document.ActiveView })
            {
                form.initForm();
                form.ShowDialog();
            }
            return Result.Succeeded;
        }
    }
}
