using System.IO;
using System.Xml;

namespace RevitTools.PanelSheets.SheetFormats
{
    /// <summary>
    /// One entry of the settings file: the model (Project, its path) and the project parameter its sheet formats
    /// are written to (Key, the parameter's ElementId as text). A DocumentSettings/DocumentSetting node holds it
    /// in its attributes.
    /// </summary>
    public class DocumentSettingInfo
    {
        public string Key { get; set; }

        public string Project { get; set; }

        /// <summary>
        /// Set when the parameter was picked in this session; entries read from the file have none.
        /// </summary>
        public ProjectParameterInfo ProjectParameter { get; set; }

        public string ProjectParameterGuid { get; set; }

        public string SectionBase { get; set; }

        /// <summary>
        /// The ids of the sheets to keep in step, separated by ';'; empty for every sheet.
        /// </summary>
        public string SheetIndex { get; set; }

        public bool BackgroundWorker { get; set; }

        public int BackupInterval { get; set; }

        /// <summary>
        /// Null when the node has no key or no project.
        /// </summary>
        public static DocumentSettingInfo Create(XmlNode node)
        {
            string key = node.Attributes?["Key"]?.Value;
            string project = node.Attributes?["Project"]?.Value;
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(project))
                return null;

            int.TryParse(node.Attributes["BackupInterval"]?.Value, out int backupInterval);
            return new DocumentSettingInfo
            {
                Key = key,
                Project = project,
                ProjectParameterGuid = node.Attributes["ProjectParameterGuid"]?.Value,
                SectionBase = node.Attributes["SectionBase"]?.Value,
                SheetIndex = node.Attributes["SheetIndex"]?.Value,
                BackgroundWorker = node.Attributes["BackgroundWorker"]?.Value == bool.TrueString,
                BackupInterval = backupInterval
            };
        }

        /// <summary>
        /// Writes the entry into its node (found by project), adding the node when there is none.
        /// </summary>
        public void Save(XmlDocument document)
        {
            XmlElement root = document.DocumentElement ?? (XmlElement)document.AppendChild(document.CreateElement("DocumentSettings"));
            XmlElement node = null;
            foreach (XmlElement element in root.SelectNodes("DocumentSetting"))
                if (element.GetAttribute("Project") == Project)
                    node = element;
            node = node ?? (XmlElement)root.AppendChild(document.CreateElement("DocumentSetting"));

            node.SetAttribute("Key", Key);
            node.SetAttribute("Project", Project);
            node.SetAttribute("ProjectParameterGuid", ProjectParameterGuid ?? "");
            node.SetAttribute("SectionBase", SectionBase ?? "");
            node.SetAttribute("SheetIndex", SheetIndex ?? "");
            node.SetAttribute("BackgroundWorker", BackgroundWorker.ToString());
            node.SetAttribute("BackupInterval", BackupInterval.ToString());
        }

        public string GetTitle()
        {
            return Path.GetFileNameWithoutExtension(Project);
        }
    }
}
