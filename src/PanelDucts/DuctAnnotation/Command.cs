using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Ixsato.Licence.UI.WPF;
using System.ComponentModel;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : RevitTools.Common.CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Licence validation runs once before the command type is first used.
        /// </summary>
        static Command()
        {
            LicenseManager.Validate(typeof(Command));
        }

        /// <summary>
        /// Delegates to CommandProxy.ExecuteCommand. Manual transaction mode means the command
        /// opens its own transactions.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return ExecuteCommand(commandData, ref message, elements);
        }
    }
}
