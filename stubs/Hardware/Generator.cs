// Stand-in for the hardware-information library the licence client calls (Hardware.Generator), written from
// this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Hardware.Info;

namespace Hardware
{
    /// <summary>The hardware ids of this machine, any of which a licence may name.</summary>
    public class HardwareId
    {
        public HardwareId(IHardwareIdItem[] hardwareIdItems) { HardwareIdItems = hardwareIdItems; }

        public IHardwareIdItem[] HardwareIdItems { get; }
    }

    public static class Generator
    {
        /// <summary>
        /// The motherboard and BIOS serials of this machine; a trial licence may also be bound to the
        /// machine's name.
        /// </summary>
        public static HardwareId HardwareIdGenerator(bool forTrial)
        {
            IInfo info = new Info.Info();
            var values = new List<string>();
            values.AddRange(info.MotherboardList.Select(m => m.SerialNumber));
            values.AddRange(info.BiosList.Select(b => b.SerialNumber));
            if (forTrial)
                values.Add(Environment.MachineName);

            return new HardwareId(values
                .Where(v => !String.IsNullOrWhiteSpace(v))
                .Select(v => (IHardwareIdItem)new HardwareIdItem(v))
                .Distinct()
                .ToArray());
        }
    }
}
