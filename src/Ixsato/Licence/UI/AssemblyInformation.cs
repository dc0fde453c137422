using System.IO;
using System.Reflection;

namespace Ixsato.Licence.UI
{
    /// <summary>Which licensed application an add-in assembly is, read from the assembly's file.</summary>
    public class AssemblyInformation
    {
        public LicenceDatabaseInformation LicenceDatabase { get; private set; }

        /// <summary>
        /// Reads the add-in assembly (the one holding the licence client) in the given folder; a trailing
        /// separator of either kind is allowed.
        /// </summary>
        public static AssemblyInformation GetInformationForAssemblyInDirectory(string directory)
        {
            var fileName = Path.GetFileName(typeof(AssemblyInformation).Assembly.Location);
            var path = Path.Combine(directory.TrimEnd('\\', '/'), fileName);
            if (!File.Exists(path))
                throw new FileNotFoundException("The add-in assembly is not in the folder.", path);

            return new AssemblyInformation
            {
                LicenceDatabase = new LicenceDatabaseInformation(AssemblyName.GetAssemblyName(path).FullName)
            };
        }
    }

    /// <summary>How the licence server knows the application.</summary>
    public class LicenceDatabaseInformation
    {
        public LicenceDatabaseInformation(string applicationId) { ApplicationID = applicationId; }

        /// <summary>The assembly's full name, which the server's licences for it name.</summary>
        public string ApplicationID { get; }
    }
}
