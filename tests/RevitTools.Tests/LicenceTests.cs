using System;
using System.IO;
using System.Linq;
using Ixsato.Licence.Client.Shared;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Common.Settings;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.Models;
using Ixsato.Licence.Services.Models;
using Ixsato.Licence.UI;
using Xunit;

namespace RevitTools.Tests
{
    /// <summary>
    /// The licence client reads its token and licence from its own folder. Each test sets the files aside,
    /// writes its own through the program's file classes, and puts the originals back at the end.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        static readonly string[] Files = { LicenceSettings.TokenFilePath, LicenceSettings.LicenceFilePath, LicenceSettings.ApiKeyFilePath };
        static readonly string Folder = LicenceSettings.DirectoryPath, ParentFolder = Path.GetDirectoryName(Folder);
        /// <summary>
        /// This is the folder the tests will create: the parent if it is missing, else the folder
        /// if it is missing, else null when both exist.
        /// </summary>
        readonly string _madeFolder = Directory.Exists(ParentFolder) ? (Directory.Exists(Folder) ? null : Folder) : ParentFolder;
        /// <summary>
        /// Field initialisers run before the constructor body, so the originals are read before
        /// DeleteFiles removes them.
        /// </summary>
        readonly byte[][] _saved = Files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();

        public LicenceTests()
        {
            DeleteFiles();
            _ = LicenceManager.Instance; // the shared manager starts on the empty folder
        }

        public void Dispose()
        {
            DeleteFiles();
            for (int i = 0; i < Files.Length; i++)
                if (_saved[i] != null)
                    File.WriteAllBytes(Files[i], _saved[i]);
            // The created folder is removed only when no file is left anywhere beneath it.
            if (_madeFolder != null && Directory.Exists(_madeFolder) && !Directory.EnumerateFiles(_madeFolder, "*", SearchOption.AllDirectories).Any())
                Directory.Delete(_madeFolder, true);
        }

        static void DeleteFiles()
        {
            foreach (var file in Files.Where(File.Exists))
                File.Delete(file);
        }

        // A manager made afresh reads the folder, as at the host's next start.
        static LicenceManager Restarted() => (LicenceManager)Activator.CreateInstance(typeof(LicenceManager), nonPublic: true);

        /// <summary>
        /// The token expires a day from now, so it is still valid while the test runs.
        /// </summary>
        static void SaveToken() => new TokenFile
        {
            Token = new Token { Login = "user", UserID = "1", SignedToken = "token", TokenExpirationDate = DateTime.UtcNow.AddDays(1) }
        }.SaveToFile(LicenceSettings.TokenFilePath);

        /// <summary>
        /// A licence that lasts 30 days, but whose signature the server never made. Only the
        /// assembly and the hardware id change between tests.
        /// </summary>
        static void SaveLicence(string assemblyFullname, string hardwareId) => new LicenceFile
        {
            Licence = new Licence
            {
                LicenceType = LicenceType.BorrowedShare,
                AssemblyFullname = assemblyFullname,
                HardwareId = hardwareId,
                ExpirationDate = DateTime.UtcNow.AddDays(30),
                TrueExpirationDate = DateTime.UtcNow.AddDays(30),
                Signature = Convert.ToBase64String(new byte[256])
            }
        }.SaveToFile(LicenceSettings.LicenceFilePath);

        static string ThisAssembly => typeof(LicenceManager).Assembly.FullName;

        [Fact]
        public void WithoutTokenOrLicenceTheStateSaysSoAndTheCheckThrows()
        {
            var manager = Restarted();
            // The token is checked first: with neither file present, the state names the token,
            // not the licence.
            Assert.Equal(LicenceState.TokenNullOrEmpty, manager.LicenceState);
            Assert.Throws<Exception>(() => manager.ThrowIfInvalidLicence());

            SaveToken();
            manager = Restarted();
            Assert.Equal(LicenceState.LicenceNullOrEmpty, manager.LicenceState);
            Assert.Throws<Exception>(() => manager.ThrowIfInvalidLicence());
        }

        [Fact]
        public void LicenceForAnotherAssemblyOrAnotherMachineIsRefused()
        {
            SaveToken();
            SaveLicence("Other, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", "other-machine");
            // A licence for another assembly reads as no licence at all, not as a mismatch.
            Assert.Equal(LicenceState.LicenceNullOrEmpty, Restarted().LicenceState);

            SaveLicence(ThisAssembly, "other-machine");
            var manager = Restarted();
            // With the assembly matching, the hardware id is compared next.
            Assert.Equal(LicenceState.NotMatchingHardware, manager.LicenceState);
            Assert.Throws<Exception>(() => manager.ThrowIfInvalidLicence());
        }

        [Fact]
        public void LicenceNotSignedByTheServerIsRefused()
        {
            // The hardware id is the generator's item values joined with ";". This lets the
            // licence get past the hardware check to the signature.
            var thisMachine = String.Join(";", Hardware.Generator.HardwareIdGenerator(false).HardwareIdItems.Select(i => i.Value));
            SaveToken();
            SaveLicence(ThisAssembly, thisMachine);

            var manager = Restarted();

            // A bad signature reports LicenceNullOrEmpty, the same state as no licence.
            Assert.Equal(LicenceState.LicenceNullOrEmpty, manager.LicenceState);
            Assert.Throws<Exception>(() => manager.ThrowIfInvalidLicence());
        }

        [Fact]
        public void LoginThroughTheServerIsRefusedAndLeavesNoToken()
        {
            // This is the shared manager, which the constructor made on the empty folder.
            var manager = LicenceManager.Instance;

            Assert.Equal(ConnectionAnswer.Unauthorized, manager.ConnectionAsync("user@example.com", "password").Result);
            // A refused login must neither set Token nor write the token file.
            Assert.Null(manager.Token);
            Assert.False(File.Exists(LicenceSettings.TokenFilePath));
        }

        [Fact]
        public void CheckEDUFindsNoLicence()
        {
            var directory = Path.GetDirectoryName(typeof(LicenceManager).Assembly.Location) + "\\";
            var applicationId = AssemblyInformation.GetInformationForAssemblyInDirectory(directory).LicenceDatabase.ApplicationID;

            var info = CheckLicence.CheckEDU(applicationId.ToString());

            // A level of 0 with a null licence means no EDU licence was found.
            Assert.Equal(0, info.level);
            Assert.Null(info.Licence);
        }
    }
}
