namespace RevitTools.Internal.Tools {
    /// <summary>
    /// The journal folder is derived from the logs folder given to the constructor.
    /// </summary>
    public class Logger {
        /// <summary>
        /// Folder where the log directory will be created.
        /// </summary>
        string LogsFolder;

        /// <summary>
        /// Default initializer
        /// </summary>
        /// <param name="logsFolder">Folder where the log directory will be created.</param>
        public Logger(string logsFolder) {
        }

        /// <summary>
        /// Initializes properties related to directories.
        /// </summary>
        void InitializeProperties() {
        }

        /// <summary>
        /// GetAccess to journals path
        /// </summary>
        string JournalsFolder {
            get {
                return null;
            }
        }

        void CreateJournal() {
        }
    }
}
