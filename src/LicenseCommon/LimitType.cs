namespace LicenseCommon
{
    internal enum LimitType
    {
        /// <summary>
        /// Trial_Days is 0, so a default LimitType means a day-based trial.
        /// </summary>
        Trial_Days = 0,
        Runtime_Minutes = 1
    }
}
