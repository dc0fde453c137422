using System;

namespace RevitTools
{
    public partial class App
    {
        /// <summary>
        /// The licence check of the dimension text mover: true only while the licence client holds a valid licence.
        /// </summary>
        public static class DimensionTextMoverLicenceManager
        {
            public static object CheckLicence()
            {
                try
                {
                    Ixsato.Licence.Client.Shared.LicenceManager.Instance.ThrowIfInvalidLicence();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
