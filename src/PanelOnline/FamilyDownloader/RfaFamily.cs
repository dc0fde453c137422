using System.IO;

namespace RevitTools.PanelOnline.FamilyDownloader
{
    /// <summary>
    /// A family file of the catalogue. Its details come from its path: the folder it lies in names its
    /// category, its file name is its ELCOM number (the folder a download of it gets).
    /// </summary>
    public class RfaFamily
    {
        private RfaDetails details;

        public string File { get; }

        public string ObjectId { get; }

        public string Language { get; }

        /// <summary>
        /// True when its download folder stands in the operating folder (FamilyManager.CheckFolders).
        /// </summary>
        public bool Local { get; set; }

        /// <summary>
        /// Read on first use when the family is loaded lazily.
        /// </summary>
        public RfaDetails Details => details ?? (details = ReadDetails());

        public RfaFamily(string file, string objectId, string language, bool lazyLoad)
        {
            File = file;
            ObjectId = objectId;
            Language = language;
            if (!lazyLoad)
                details = ReadDetails();
        }

        private RfaDetails ReadDetails()
        {
            string folder = Path.GetFileName(Path.GetDirectoryName(File));
            return new RfaDetails
            {
                Name = Path.GetFileNameWithoutExtension(File),
                ELCOM = Path.GetFileNameWithoutExtension(File),
                Category = string.IsNullOrEmpty(folder) ? null : folder
            };
        }
    }

    public class RfaDetails
    {
        public string Name { get; set; }

        public string Category { get; set; }

        public string ELCOM { get; set; }
    }
}
