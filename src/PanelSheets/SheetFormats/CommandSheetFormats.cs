using System.ComponentModel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelSheets.SheetFormats
{
    [LicenseProvider(typeof(LicenseProvider))]
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class CommandSheetFormats : CommandProxy, IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Stops before any work if the shared manager rejects the settings.
            if (!Manager.ValidateDocumentSettings()) return Result.Failed;

            var uidoc = commandData.Application.ActiveUIDocument;
            var document = commandData.Application.ActiveUIDocument.Document;

            Manager.RunCommand(commandData.Application.ActiveUIDocument.ActiveView, (uiDocument) =>
            {
                // A new manager is loaded from the settings file on every run. It is separate from
                // the updater's manager and its CurrentSettings.
                SettingsManager settingsManager = new SettingsManager(Properties.Settings.Default.SettingsFile);
                settingsManager.Load();
                DocumentSettingInfo setting = settingsManager.SetSettingsForDocument(uiDocument.Document, Properties.Settings.Default.PromptForParameter);
                if (setting == null)
                    return;
                settingsManager.Save();

                Format format = document.GetFormat(setting);
                int[] selectedSheetIndices = document.QuerySelectedSheetIndices(setting);
                var viewSheetsDict = document.QueryViewSheets();

                for (int index = 0; index <= selectedSheetIndices.Length - 1; ++index)
                {
                    int sheetIndex = selectedSheetIndices[index];
                    if (!viewSheetsDict.ContainsKey(sheetIndex))
                        continue;

                    int titleBlockCount;
                    string name = document.GetTitleBlockFamilyName(sheetIndex, setting, out titleBlockCount);

                    var viewports = document.QueryViewports(sheetIndex, setting, format, name, titleBlockCount);
                    // Sheets with no viewport list are skipped without touching their tables or
                    // title block.
                    if (viewports == null)
                        continue;

                    document.TableUpdater(sheetIndex, format, viewSheetsDict, viewports, setting);

                    document.SetParameterValue(document.QueryTitleBlock(sheetIndex, setting), sheetIndex, setting, format, viewSheetsDict, viewports);
                }

                // Redraws so the changed sheets show at once; from now on title block changes keep them in step.
                uidoc.RefreshActiveView();
                Manager.RegisterUpdater(uiDocument.Document, commandData.Application.ActiveAddInId, settingsManager);
            }, (ex) => MessageBox.Critical(ex.Message));


            // Reports success even when no settings were found or an error was shown through the
            // callback.
            return Result.Succeeded;
        }
    }
}
