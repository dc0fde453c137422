using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// Revit runs Execute while the triggering change is being applied. It re-fills the selected
    /// sheets from the document's settings.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class TitleBlockUpdater : IUpdater
    {
        AddInId addinID;

        UpdaterId updaterID;

        public Document Document { get; private set; }


        public UpdaterId ID
        {
            get { return updaterID; }
        }

        public SettingsManager Manager { get; private set; }


        public TitleBlockUpdater(AddInId aid, SettingsManager manager)
        {
            addinID = aid;
            // Revit identifies the updater by this add-in and Guid pair, so the Guid must stay
            // constant.
            updaterID = new UpdaterId(addinID, new Guid("BFC1D5F4-92FA-4FB2-A5A0-22BA3E42E386"));
            Manager = manager;
        }

        public void Execute(UpdaterData data)
        {
            Document document = data.GetDocument();

            // May show the parameter prompt, depending on the user setting. With no settings,
            // nothing on the sheets is changed.
            DocumentSettingInfo setting = Manager.SetSettingsForDocument(document, Properties.Settings.Default.PromptForParameter);
            if (setting == null)
                return;

            Format format = document.GetFormat(setting);
            int[] selectedSheetIndices = document.QuerySelectedSheetIndices(setting);
            Dictionary<int, ViewSheet> viewSheetsDict = document.QueryViewSheets();

            for (int i = 0; i <= selectedSheetIndices.Length - 1; i++)
            {
                int sheetIndex = selectedSheetIndices[i];
                // Selected indices with no matching sheet are skipped.
                if (!viewSheetsDict.ContainsKey(sheetIndex))
                    continue;

                int titleBlockCount;
                string name = document.GetTitleBlockFamilyName(sheetIndex, setting, out titleBlockCount);

                // ToList evaluates the viewport query once, so the table and title-block steps see
                // the same list. Sheets with no viewport list are skipped, as the command does.
                List<Tuple<int, Element[]>> viewports =
                    document.QueryViewports(sheetIndex, setting, format, name, titleBlockCount)?.ToList();
                if (viewports == null)
                    continue;

                document.TableUpdater(sheetIndex, format, viewSheetsDict, viewports, setting);

                document.SetParameterValue(document.QueryTitleBlock(sheetIndex, setting), sheetIndex, setting, format, viewSheetsDict, viewports);
            }
        }

        public string GetAdditionalInformation()
        {
            // Returns the literal text "null" when no settings are current.
            return Manager != null && Manager.CurrentSettings != null ? string.Format("Sheet Formats for the document '{0}'", Manager.CurrentSettings.GetTitle()) : "null";
        }


        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Annotations;
        }

        public UpdaterId GetUpdaterId()
        {
            return updaterID;
        }

        public string GetUpdaterName()
        {
            return "Sheet Format Updater";
        }
    }
}
