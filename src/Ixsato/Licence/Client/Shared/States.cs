namespace Ixsato.Licence.Client.Shared
{
    /// <summary>
    /// What the held token and licence allow. Trial, Allowed, ExpirationApproaching15/5 and ExpirationImminent
    /// are valid licences (see LicenceManager.ThrowIfInvalidLicence); the first member, the default, is not.
    /// ApproachingExpiration is tested for by the manager but never given by its state computation.
    /// </summary>
    public enum LicenceState
    {
        TokenNullOrEmpty,
        LicenceNullOrEmpty,
        NotMatchingHardware,
        Trial,
        Allowed,
        ExpirationApproaching15,
        ExpirationApproaching5,
        ExpirationImminent,
        ApproachingExpiration
    }

    /// <summary>What started a change of the token or the licence.</summary>
    public enum ChangeOrigin
    {
        NoChange,
        SetupAssembly,
        AskByPin,
        AutoConnection,
        ConnectionBeginning,
        ClickDisconnectButton,
        OpenXLSX
    }
}
