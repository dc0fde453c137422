using System;
using Ixsato.Licence.Client.Shared;

namespace Ixsato.Licence.UI
{
    /// <summary>The licence check of a command: asks the licence client whether a valid licence is held.</summary>
    public static class CheckLicence
    {
        public class info
        {
            /// <summary>1: a valid licence is held; 0: none is; -3: the licence server could not be reached.</summary>
            public int level;

            /// <summary>The valid licence held for the application, or null.</summary>
            public Database.Models.Licence Licence;
        }

        /// <summary>
        /// Updates the licence from the server, then answers with it if it is valid and for the application.
        /// </summary>
        public static info CheckEDU(string applicationId)
        {
            var manager = LicenceManager.Instance;
            var answer = manager.UpdateLicenceAsync().Result;
            var licence = manager.Licence;

            bool valid;
            try
            {
                manager.ThrowIfInvalidLicence();
                valid = licence != null && licence.AssemblyFullname == applicationId;
            }
            catch (Exception)
            {
                valid = false;
            }

            return new info
            {
                level = answer == UpdateLicenceAswer.ServerNotFound ? -3 : valid ? 1 : 0,
                Licence = valid ? licence : null
            };
        }
    }
}
