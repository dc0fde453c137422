using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;

using Autodesk.Revit.DB;

using RevitTools.Common;

namespace RevitTools.PanelParametersMEP.Leveler
{
    /// <summary>
    /// In manual transaction mode, the command must open its own Transaction before it changes the
    /// document.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData,
            ref string message, ElementSet elements)
        {

            return Result.Succeeded;
        }
    }
}
