using System.ComponentModel;

namespace RevitTools.Validation
{
    /// <summary>
    /// The licence check of the view models that validate in their constructor: it refuses with a
    /// LicenseException unless the licence client holds a valid licence.
    /// </summary>
    [LicenseProvider(typeof(Licensing.LicenceProvider))]
    public static class ValidationManager
    {
        public static void ValidateLicenseAccess()
        {
            LicenseManager.Validate(typeof(ValidationManager));
        }
    }
}
