using System;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    /// <summary>
    /// Opens the family catalogue the user chooses and loads the checked family types into the
    /// active project.
    /// </summary>
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication = commandData.Application;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;

            // Any failure while reading the catalogue or inserting types is logged and handed back
            // through LogException, so it does not reach Revit unhandled.
            try
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Title = Localization.ToolTitle, Filter = "XML (*.xml)|*.xml" })
                {
                    // Dismissing the file dialog ends the command as cancelled, with no form and
                    // no change to the project.
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return Result.Cancelled;
                    using (FamilyManagerForm form = new FamilyManagerForm(Document, dialog.FileName))
                        form.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                return LogException(Document, exception);
            }

            return Result.Succeeded;
        }
    }
}
