using System;
using System.IO;

namespace RevitTools.General
{
    /// <summary>
    /// The add-in's folders, each ending with a separator: the user's working folder and the data
    /// folder beside the add-in.
    /// </summary>
    public static class Locations
    {
        public static string workingDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitTools") + Path.DirectorySeparatorChar;
        public static string dataFolderPath => Path.Combine(Path.GetDirectoryName(typeof(Locations).Assembly.Location), "Data") + Path.DirectorySeparatorChar;
    }
}
