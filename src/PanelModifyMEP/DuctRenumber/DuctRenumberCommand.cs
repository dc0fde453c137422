/*
 * Revit command that starts the curve selection tool by passing GenerateSheet.Start, with the
 * running application, to LicenceValidate and returning that call's Result.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using RevitTools.Common;

namespace RevitTools.PanelModifyMEP.DuctRenumber
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class DuctRenumberCommand : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Common.Common.LicenceValidate(ref message, () => GenerateSheet.Start(commandData.Application));
        }
    }
}
