using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// Holds the settings XML file and the per-document entries read from it. CurrentSettings is
    /// the entry matched most recently, or null when the last lookup found none.
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class SettingsManager
    {
        private XmlDocument document = new XmlDocument();

        public XmlDocument Xml
        {
            get { return document; }
        }

        public string FileName { get; private set; }

        public List<DocumentSettingInfo> DocumentSettings { get; private set; }

        public List<DocumentSettingInfo> NewProjects { get; private set; }

        public DocumentSettingInfo CurrentSettings { get; private set; }

        public SettingsManager(string filename)
        {
            FileName = filename;
        }

        public void Create()
        {
            XmlElement root = Xml.CreateElement("DocumentSettings");
            Xml.AppendChild(root);
        }

        /// <summary>
        /// Parses into a separate XmlDocument, so the loaded document and lists are left untouched.
        /// Returns false on the first node that DocumentSettingInfo.Create rejects. A read or parse
        /// failure shows a message and returns false instead of throwing.
        /// </summary>
        public bool checkfile()
        {
            try
            {
                XmlDocument checkdoc = new XmlDocument();

                checkdoc.Load(FileName);
                XmlNodeList nodeList = checkdoc.SelectNodes("DocumentSettings/DocumentSetting");
                if (nodeList != null)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        DocumentSettingInfo info = DocumentSettingInfo.Create(node);
                        if (info == null)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                MessageBox.Critical("Failed to check the Settings File. Please delete the file and create a new one (Error=" + exception.Message + ")");
                return false;
            }
        }

        public void Load()
        {
            // Both lists are reset before the file is read, so after a failed load they are empty
            // rather than null. Entries that Create rejects are dropped without notice.
            DocumentSettings = new List<DocumentSettingInfo>();
            NewProjects = new List<DocumentSettingInfo>();

            try
            {
                document.Load(FileName);

                foreach (XmlNode node in document.SelectNodes("DocumentSettings/DocumentSetting"))
                {
                    DocumentSettingInfo info = DocumentSettingInfo.Create(node);
                    if (info != null)
                        DocumentSettings.Add(info);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Failed to load the Settings File (Error=" + exception.Message + ")");
            }
        }

        /// <summary>
        /// Load must run first; before it, DocumentSettings is null. Each entry writes itself into
        /// the same XmlDocument before the file is written.
        /// </summary>
        public void Save()
        {
            foreach (DocumentSettingInfo info in DocumentSettings)
            {
                info.Save(document);
            }

            document.Save(FileName);
        }

        public ProjectParameterInfo PromptForParameterSelect(Document document)
        {
            return ParameterSelectorForm.SelectParameter(document);
        }

        public ProjectParameterInfo PromptForParameterReselect(Document document)
        {
            return ParameterSelectorForm.ReselectParameter(document);
        }

        /// <summary>
        /// Lookup order: by the project-info key, then a NewProjects entry with the same path,
        /// then the parameter prompt. The prompt is shown only when prompt is set or NewProjects
        /// has entries.
        /// </summary>
        public DocumentSettingInfo SetSettingsForDocument(Document document, bool prompt)
        {
            DocumentSettingInfo setting = null;

            ElementId id = SheetUtil.GetProjectInfoId(document);
            if (id != null)
            {
                setting = DocumentSettings.Find(p => p.Key == id.ToString());
            }

            // Set before the fallbacks, so a miss clears the previous document's settings.
            CurrentSettings = setting;
            if (setting == null)
            {
                setting = NewProjects.Find(p => p.Project == document.PathName);
                if (setting != null)
                {
                    SheetUtil.SetProjectInfo(document, setting.Key, true);

                    CurrentSettings = setting;
                }
                else if (NewProjects.Count > 0 || prompt)
                {
                    ProjectParameterInfo info = PromptForParameterSelect(document);
                    if (info != null)
                    {
                        setting = new DocumentSettingInfo();
                        setting.Project = document.PathName;
                        setting.Key = info.ID.ToString();
                        setting.ProjectParameter = info;
                        // Non-shared parameters keep no GUID.
                        setting.ProjectParameterGuid = info.IsShared ? new Guid(info.GUID).ToString() : null;

                        if (info.Owner != null)
                            SheetUtil.SetProjectInfo(document, setting.Key, true);

                        DocumentSettings.Add(setting);
                        CurrentSettings = setting;
                    }
                }
            }

            // Entries without a parameter have their key written back to the project info.
            // Read-only documents are skipped because that write changes the model.
            if (setting != null && setting.ProjectParameter == null)
            {
                if (!document.IsReadOnly)
                    SheetUtil.SetProjectInfo(document, setting.Key, true);
            }

            return setting;
        }

        /// <summary>
        /// On Save As, the old path's entry is copied under the new path with the same Key, so both
        /// files resolve to the same settings. If the old path has no entry, CurrentSettings is
        /// returned unchanged.
        /// </summary>
        public DocumentSettingInfo SetSettingsForSavedDocument(DocumentSavingAsEventArgs args)
        {
            // Find the setting for the old file
            DocumentSettingInfo oldsetting = DocumentSettings.Find(p => p.Project == args.Document.PathName);
            if (oldsetting == null)
                return CurrentSettings;

            // Create a new setting for the copy

            CurrentSettings = new DocumentSettingInfo();
            CurrentSettings.Project = args.PathName;
            CurrentSettings.Key = oldsetting.Key;
            CurrentSettings.ProjectParameter = oldsetting.ProjectParameter;
            CurrentSettings.ProjectParameterGuid = oldsetting.ProjectParameterGuid;
            CurrentSettings.SectionBase = oldsetting.SectionBase;
            CurrentSettings.SheetIndex = oldsetting.SheetIndex;
            CurrentSettings.BackgroundWorker = oldsetting.BackgroundWorker;
            CurrentSettings.BackupInterval = oldsetting.BackupInterval;

            // Remove any old setting that has the new file name
            DocumentSettings.RemoveAll(p => p.Project == CurrentSettings.Project);

            DocumentSettings.Add(CurrentSettings);

            SheetUtil.SetProjectInfo(args.Document, CurrentSettings.Key, true);

            return CurrentSettings;
        }

        /// <summary>
        /// After a plain save, the entry for the saved path becomes current and its key is stamped
        /// into the project info again.
        /// </summary>
        public DocumentSettingInfo SetSettingsForSavedDocument(DocumentSavedEventArgs args)
        {
            // Find the setting for the saved file
            DocumentSettingInfo setting = DocumentSettings.Find(p => p.Project == args.Document.PathName);
            if (setting == null)
                return CurrentSettings;

            CurrentSettings = setting;

            SheetUtil.SetProjectInfo(args.Document, setting.Key, true);

            return CurrentSettings;
        }
    }
}
