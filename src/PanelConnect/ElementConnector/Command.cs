using System.ComponentModel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelConnect.ElementConnector
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction, so any model change must run
    /// inside one the command starts.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
    }
}
