using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelAnnotations.ArrowInStairs
{
    /// <summary>
    /// In manual transaction mode Revit opens no transaction for the command, so every model change
    /// must start its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return ExecuteCommand(commandData, ref message, elements);
        }
    }
}
