#region Ersetzende Sachen
namespace Licensing
{
    /// <summary>
    /// Kinds of license limit; implicit values are 0 and 1.
    /// </summary>
    enum LicenseLimits
    {
        /// <summary>
        /// Trial length, counted in days.
        /// </summary>
        Trial_Days,
        /// <summary>
        /// Usage time, counted in minutes.
        /// </summary>
        Runtime_Minutes
    }
}
#endregion
