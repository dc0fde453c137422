using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;
using RevitTools.Internal;
using RevitTools.PanelParameters.Doors;
using RevitTools.Properties;
namespace RevitTools.PanelParameters.Doors
{
    /// <summary>
    /// Manual transaction mode means any model change made by this command has to open its own
    /// Transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Switches the doors updater of the active document on or off and keeps the switch in the
        /// document.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Autodesk.Revit.DB.Document document = commandData.Application.ActiveUIDocument.Document;
            var updater = new Updater(commandData.Application.ActiveAddInId, document);
            bool isEnabled = !UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId());
            if (!(isEnabled ? updater.Enable() : updater.Disable()))
                return Result.Cancelled;

            DatasetDoors.IsEnabled = isEnabled;
            using (var transaction = new Autodesk.Revit.DB.Transaction(document, Updater.Name))
            {
                transaction.Start();
                document.SaveStatus(isEnabled);
                transaction.Commit();
            }
            return Result.Succeeded;
        }
    }
}
