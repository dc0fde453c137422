using System.IO;

namespace RevitTools.Internal
{
    /// <summary>
    /// Provides instant access to the plugins working directories.
    /// </summary>
    public class PluginFolder
    {
        public string AssemblyLocation;
        public string AssemblyContentFolder;
        public string TopLevelFolder;
        public string FilesFolder;
        public string LogFolder;
        public string TempFolder;


        public PluginFolder(System.Reflection.Assembly pluginAssembly)
        {
            InitializeProperties(pluginAssembly);
        }

        private void InitializeProperties(System.Reflection.Assembly pluginAssembly)
        {
            // The assembly must be loaded from a file. Location is empty otherwise, and
            // Path.GetDirectoryName then throws.
            AssemblyLocation = pluginAssembly.Location;
            // Example: C:\Addins\Tool\bin\Tool.dll gives content folder C:\Addins\Tool\bin and
            // top-level folder C:\Addins\Tool.
            AssemblyContentFolder = Path.GetDirectoryName(AssemblyLocation);
            TopLevelFolder = Path.GetDirectoryName(AssemblyContentFolder);
            FilesFolder = Path.Combine(AssemblyContentFolder, "Files");
            // Files sits beside the assembly, while Log and Temp sit one level up.
            LogFolder = Path.Combine(TopLevelFolder, "Log");
            TempFolder = Path.Combine(TopLevelFolder, "Temp");

            // Runs only after every path is set.
            CreateFolders();
        }

        private void CreateFolders()
        {
        }
    }
}
