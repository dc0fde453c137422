using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelParameters.ElementLevel
{
    /// <summary>
    /// Opens the dialog that writes the level of the elements into a parameter and switches the
    /// document's updater on.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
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
