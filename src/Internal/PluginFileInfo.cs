using System;
using System.Reflection;

namespace RevitTools.Internal
{
    /// <summary>
    /// Provides instant access to the plugins build version and date.
    /// </summary>
    public class PluginFileInfo
    {
        public Version BuildVersion;
        public string BuildDate;


        public PluginFileInfo(Assembly pluginAssembly)
        {
            InitializeProperties(pluginAssembly);
        }

        private void InitializeProperties(Assembly pluginAssembly)
        {
            // Comes from the assembly name, so it is the AssemblyVersion value rather than the
            // file version.
            BuildVersion = pluginAssembly.GetName().Version;
            // Fixed text that is not read from the assembly, so it does not change on rebuild.
            BuildDate = "07/12/2025 10:00";
        }
    }
}
