using System;

namespace RevitTools.Internal
{
    /// <summary>
    /// Event Container.
    /// </summary>
    public class Events
    {
        /// <summary>
        /// These are plain delegate fields, so assigning with = replaces every earlier subscriber.
        /// </summary>
        public Action AccountChanged;
        public Action LicenseChanged;
    }
}
