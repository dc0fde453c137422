#region Namespaces
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using System.Diagnostics;
#endregion

namespace RevitTools.PanelParametersMEP.Units
{
    /// <summary>
    /// Manual mode lets Service open its own transactions. Succeeded is returned once the modal
    /// dialog closes, whether the user chose OK or Cancel.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Debug.WriteLine(Paths.RunAtStartup);
            Service.Start(commandData.Application);
            return Result.Succeeded;
        }
    }
}
