using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// Runs the sheet formats command: its settings file, its transaction and the updater that keeps the sheets in
    /// step afterwards.
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// The settings file must hold valid entries; a missing file is created empty (by default in the user's
        /// application data).
        /// </summary>
        public static bool ValidateDocumentSettings()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.SettingsFile))
                Properties.Settings.Default.SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitTools", "SheetFormats.xml");

            SettingsManager manager = new SettingsManager(Properties.Settings.Default.SettingsFile);
            if (!File.Exists(manager.FileName))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(manager.FileName)));
                manager.Create();
                manager.Xml.Save(manager.FileName);
            }

            return manager.checkfile();
        }

        /// <summary>
        /// Runs the action on the view's document in one transaction; an exception rolls it back and goes to onError.
        /// </summary>
        public static void RunCommand(View view, Action<UIDocument> action, Action<Exception> onError)
        {
            using (Transaction transaction = new Transaction(view.Document, "Sheet Formats"))
            {
                try
                {
                    transaction.Start();
                    action(new UIDocument(view.Document));
                    transaction.Commit();
                }
                catch (Exception exception)
                {
                    onError(exception);
                }
            }
        }

        /// <summary>
        /// From now on a change of a title block in the document brings its sheet's format in step, and the
        /// settings follow the model when it is saved, or saved under another path.
        /// </summary>
        public static void RegisterUpdater(Document document, AddInId addInId, SettingsManager manager)
        {
            TitleBlockUpdater updater = new TitleBlockUpdater(addInId, manager);
            if (UpdaterRegistry.IsUpdaterRegistered(updater.GetUpdaterId(), document))
                return;

            UpdaterRegistry.RegisterUpdater(updater, document);
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), document, new ElementCategoryFilter(BuiltInCategory.OST_TitleBlocks), Element.GetChangeTypeAny());

            document.Application.DocumentSavingAs += (sender, args) => FollowSave(manager, args.Document, () => manager.SetSettingsForSavedDocument(args));
            document.Application.DocumentSaved += (sender, args) => FollowSave(manager, args.Document, () => manager.SetSettingsForSavedDocument(args));
        }

        private static void FollowSave(SettingsManager manager, Document document, Func<DocumentSettingInfo> follow)
        {
            using (Transaction transaction = new Transaction(document, "Sheet Formats"))
            {
                transaction.Start();
                follow();
                transaction.Commit();
            }

            manager.Save();
        }
    }

    public static class MessageBox
    {
        public static void Critical(string message)
        {
            TaskDialog.Show(Internal.Buttons.Localization.BtnSheetsFormats, message);
        }
    }
}
