using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Ixsato.Licence.UI.WPF;
using RevitTools.Common;
using RevitTools.Internal;
using RevitTools.Properties;

namespace RevitTools.PanelSchedules.CopyColumns
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Manual transaction mode means the command must start and commit its own transactions; Revit
    /// opens none for it.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        /// <summary>
        /// Opens the rule window on the active document; closing it copies with the checked rules.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            try
            {
                CopyColumnsForm form = new CopyColumnsForm() { VM_CopyColumns = new VM_CopyColumns(Document) };
                form.SetupForm();
                form.ShowDialog();

                return Result.Succeeded;
            }
            catch (System.Exception exception)
            {
                return LogException(Document, exception);
            }
        }
    }
}
