using System;
using System.IO;

namespace Ixsato.Licence.Common.Settings
{
    /// <summary>
    /// Where the licence client keeps its files: a folder of the program's own under the user's application data.
    /// </summary>
    public static class LicenceSettings
    {
        public static string DirectoryPath { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitTools", "Licence");

        public static string TokenFilePath { get; } = Path.Combine(DirectoryPath, "Token.xml");

        public static string LicenceFilePath { get; } = Path.Combine(DirectoryPath, "Licence.xml");

        public static string ApiKeyFilePath { get; } = Path.Combine(DirectoryPath, "ApiKey.txt");
    }
}
