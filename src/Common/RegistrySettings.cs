using Microsoft.Win32;

namespace RevitTools.Cmd.Settings
{
    /// <summary>
    /// Settings the tools keep in the user's registry, under Software\RevitTools.
    /// </summary>
    public static class RegistrySettings
    {
        private static readonly Registry Registry = new Registry();

        public static object Get()
        {
            return Registry;
        }
    }

    public class Registry
    {
        public Collapsible Collapsible { get; } = new Collapsible();
    }

    public class Collapsible
    {
        public RegistryPath ScheduleImport { get; } = new RegistryPath(nameof(ScheduleImport));
    }

    /// <summary>
    /// A folder remembered under the tool's key; null until one is stored.
    /// </summary>
    public class RegistryPath
    {
        private readonly string KeyName;

        public RegistryPath(string keyName)
        {
            KeyName = $@"Software\RevitTools\{keyName}";
        }

        public string Path
        {
            get
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyName))
                    return key?.GetValue(nameof(Path)) as string;
            }
            set
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyName))
                    key.SetValue(nameof(Path), value ?? string.Empty);
            }
        }
    }
}
