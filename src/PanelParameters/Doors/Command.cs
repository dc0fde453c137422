using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;
using RevitTools.Internal;
using RevitTools.Licence;
using RevitTools.PanelParameters.Doors;
using RevitTools.Profiles;
using RevitTools.Properties;
using RevitTools.Tabs;
using Resources = RevitTools.Properties.Resources;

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
        /// Because the class restates IExternalCommand, Revit calls this Execute, which hides
        /// CommandProxy's and reports success without changing anything.
        /// </summary>
        public new Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Result.Succeeded;
        }
    }
}
