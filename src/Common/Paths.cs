using System.IO;

namespace RevitTools.Common
{
    /// <summary>
    /// Folders of the add-in.
    /// </summary>
    public static class Paths
    {
        /// <summary>
        /// The folder Revit runs the add-in from at start-up: the one that holds this assembly.
        /// </summary>
        public static string RunAtStartup => Path.GetDirectoryName(typeof(Paths).Assembly.Location);
    }
}
