using System;
using System.ComponentModel;
using Ixsato.Licence.Client.Shared;

namespace Ixsato.Licence.Common
{
    /// <summary>
    /// The version of the product database the registered types are checked against.
    /// </summary>
    public static class LicenseMan
    {
        public static string LicenseProductDataBaseVersion { get; set; }
    }

    /// <summary>
    /// Registers a type of a product with the licence client: the registration holds only while the
    /// client holds a valid licence; otherwise it throws and the type cannot be used.
    /// </summary>
    public static class LicenseValidate
    {
        public static void RegisterLicense(Type type, Database.ProductDatabaseEntries product)
        {
            try
            {
                LicenceManager.Instance.ThrowIfInvalidLicence();
            }
            catch (Exception exception)
            {
                throw new LicenseException(type, null, $"No valid licence of {product} ({LicenseMan.LicenseProductDataBaseVersion}) is held for {type.FullName}: {exception.Message}", exception);
            }
        }
    }
}

namespace Ixsato.Licence.Database
{
    /// <summary>
    /// The products of the licence database.
    /// </summary>
    public enum ProductDatabaseEntries
    {
        RevitTools
    }
}
