using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelParameters.ElementID
{
    /// <summary>
    /// Opens the dialog that writes the element ids into a parameter; the dialog opens its own
    /// transactions.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Service.Start(commandData.Application);
            return Result.Succeeded;
        }
    }
}
