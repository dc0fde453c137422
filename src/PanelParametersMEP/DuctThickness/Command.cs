using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelParametersMEP.DuctThickness
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Runs the thickness tool on the active document and always reports success, even when
            // nothing qualifies.
            Service.Start(commandData.Application.ActiveUIDocument.Document);
            return Result.Succeeded;
        }
    }
}
