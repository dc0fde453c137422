using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using RevitTools.Common;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
    /// <summary>
    /// Manual mode means Revit opens no transaction here, so any model edit must start its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return new DuctSplitterCommand().Execute(commandData, ref message, elements);
        }
    }
}
