using System;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.Client.Shared
{
    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionAnswer Answer { get; set; }
        public string ErrorMessage { get; set; }
        public Exception Exception { get; set; }
    }

    public class DisconnectionEventArgs : EventArgs
    {
        public DisconnectionAnswer Answer { get; set; }
    }

    public class AccessibleLicenceTypesEventArgs : EventArgs
    {
        public UpdateAccessibleLicenceTypesAnswer Answer { get; set; }
        /// <summary>The ids of the licence types the user may use, as numbers.</summary>
        public string[] AccessibleLicenceTypeIds { get; set; }
        public string ProgressMessage { get; set; }
        public string ErrorMessage { get; set; }
        public Exception Exception { get; set; }
    }

    /// <summary>
    /// AccountManager reads none of these values; any token change rebuilds the account from the
    /// licence itself.
    /// </summary>
    public class TokenChangedEventArgs : EventArgs
    {
        public Token Token { get; set; }
        public TokenState TokenState { get; set; }
        public TokenType TokenType { get; set; }
    }

    /// <summary>
    /// The account takes its state from the licence, not from this value.
    /// </summary>
    public class LicenceChangedEventArgs : EventArgs
    {
        public LicenceState LicenceState { get; set; }
    }
}
