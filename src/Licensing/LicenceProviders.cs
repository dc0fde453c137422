using System;
using System.ComponentModel;
using Ixsato.Licence.Client.Shared;

namespace RevitTools.Licensing
{
    /// <summary>
    /// Grants a licence only while the licence client holds a valid one; otherwise it refuses:
    /// no licence, or a LicenseException where the caller allows exceptions.
    /// </summary>
    public class LicenceProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            try
            {
                LicenceManager.Instance.ThrowIfInvalidLicence();
                return new ClientLicence(type);
            }
            catch (Exception exception)
            {
                if (allowExceptions)
                    throw new LicenseException(type, instance, $"No valid licence is held for {type.FullName}: {exception.Message}", exception);
                return null;
            }
        }

        /// <summary>
        /// The licence granted for one type while the client's licence is valid.
        /// </summary>
        class ClientLicence : License
        {
            readonly Type Type;

            public ClientLicence(Type type)
            {
                Type = type;
            }

            public override string LicenseKey => Type.FullName;

            public override void Dispose()
            {
            }
        }
    }

    public class AppLicenseProvider : LicenceProvider { }
    public class ToolLicenseProvider : LicenceProvider { }
}

namespace RevitTools
{
    // The providers the licence attributes name without a namespace.
    public class ToolsLicenseProvider : Licensing.LicenceProvider { }
    public class RevitToolLicenseProvider : Licensing.LicenceProvider { }
    public class Licencovanie : Licensing.LicenceProvider { }
    public class AddinLicenseProvider : Licensing.LicenceProvider { }
    public class AppLicenseProvider : Licensing.LicenceProvider { }
    public class LicenceProvider : Licensing.LicenceProvider { }
    public class LicenseProviderEx : Licensing.LicenceProvider { }
    public class ExtendedLicProvider : Licensing.LicenceProvider { }
    public class ExtendedLicFileLicenseProvider : Licensing.LicenceProvider { }
    public class PayLicenseProvider : Licensing.LicenceProvider { }
    public class SDSLicenseProvider : Licensing.LicenceProvider { }
}

namespace Licensing
{
    /// <summary>
    /// The descriptions validate this provider type itself, so it carries its own check.
    /// </summary>
    [LicenseProvider(typeof(ToolsetLicenseProvider))]
    public class ToolsetLicenseProvider : RevitTools.Licensing.LicenceProvider { }
}

namespace RpTiFQF3dqN5Y2APV9M
{
    public class f6iw3SFamvLJsFWwMD4 : RevitTools.Licensing.LicenceProvider { }
}

namespace Ixsato.Licence.UI.WPF
{
    public class ClientLicenceProvider : RevitTools.Licensing.LicenceProvider { }
}

namespace Ixsato.LicenseMaster.Contracts
{
    public class LicenseProvider : RevitTools.Licensing.LicenceProvider { }
}
