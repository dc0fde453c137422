using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RevitTools
{
    /// <summary>
    /// The user's settings of the tools, kept by section and key in an ini file in the application
    /// data folder.
    /// </summary>
    public static class SettingsIni
    {
        public static string Path { get; set; } = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitTools", "Settings.ini");

        public static void WriteIni(string section, string key, string value)
        {
            var lines = File.Exists(Path) ? File.ReadAllLines(Path).ToList() : new List<string>();
            int start = lines.IndexOf($"[{section}]");
            if (start < 0)
            {
                lines.Add($"[{section}]");
                start = lines.Count - 1;
            }
            int end = lines.FindIndex(start + 1, l => l.StartsWith("["));
            if (end < 0)
                end = lines.Count;
            int index = lines.FindIndex(start + 1, end - start - 1, l => l.StartsWith(key + "="));
            if (index < 0)
                lines.Insert(end, $"{key}={value}");
            else
                lines[index] = $"{key}={value}";
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            File.WriteAllLines(Path, lines);
        }

        /// <summary>
        /// The value of the key in the section, or an empty string.
        /// </summary>
        public static string GetIni(string section, string key)
        {
            string current = null;
            foreach (var line in File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
            {
                if (line.StartsWith("["))
                    current = line.Trim('[', ']');
                else if (current == section && line.StartsWith(key + "="))
                    return line.Substring(key.Length + 1);
            }
            return string.Empty;
        }
    }
}
