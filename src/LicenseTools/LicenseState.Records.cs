namespace LicenseTools
{
    internal partial class LicenseState
    {
        /// <summary>
        /// The records the state keeps; they are stored and handed back whole.
        /// </summary>
        internal class UsageRecord
        {
        }

        internal class DriveRecord
        {
        }

        internal class MachineRecord
        {
        }

        internal class ModuleRecord
        {
        }
    }
}
