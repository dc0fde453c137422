using Ixsato.Licence.Client.Shared;

namespace RevitTools
{
    /// <summary>
    /// The products a licence is validated for.
    /// </summary>
    public enum Repositories
    {
        FlexloggerCode
    }
}

namespace Ixsato.Licence
{
    public static class Application
    {
        /// <summary>
        /// Throws unless the licence client holds a valid licence for the product.
        /// </summary>
        public static void initValidate(RevitTools.Repositories repository)
        {
            LicenceManager.Instance.ThrowIfInvalidLicence();
        }
    }
}
