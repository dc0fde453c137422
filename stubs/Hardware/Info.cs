// Stand-in for the hardware-information library the licence client calls (Hardware.Info), written from this
// project's calls. It reads what this machine offers: the DMI serials under /sys/class/dmi/id when they are
// readable, and the machine's name otherwise.
using System;
using System.Collections.Generic;
using System.IO;

namespace Hardware.Info
{
    public interface IInfo
    {
        List<IMotherboard> MotherboardList { get; }
        List<IBios> BiosList { get; }
    }

    public interface IMotherboard
    {
        string SerialNumber { get; }
        void RefreshSerialNumber();
    }

    public interface IBios
    {
        string SerialNumber { get; }
        void Refresh();
    }

    /// <summary>The machine's hardware: one motherboard and one BIOS, read when made.</summary>
    public class Info : IInfo
    {
        public Info()
        {
            MotherboardList = new List<IMotherboard> { new Motherboard() };
            BiosList = new List<IBios> { new Bios() };
        }

        public List<IMotherboard> MotherboardList { get; }
        public List<IBios> BiosList { get; }

        /// <summary>The first readable, non-blank DMI value of the names given, or null.</summary>
        internal static string ReadDmi(params string[] names)
        {
            foreach (var name in names)
            {
                try
                {
                    var value = File.ReadAllText(Path.Combine("/sys/class/dmi/id", name)).Trim();
                    if (value.Length > 0)
                        return value;
                }
                catch (Exception)
                {
                    // Missing or readable by root only: try the next one.
                }
            }
            return null;
        }
    }

    internal class Motherboard : IMotherboard
    {
        public Motherboard() { RefreshSerialNumber(); }

        public string SerialNumber { get; private set; }

        public void RefreshSerialNumber()
        {
            SerialNumber = Info.ReadDmi("board_serial");
        }
    }

    internal class Bios : IBios
    {
        public Bios() { Refresh(); }

        public string SerialNumber { get; private set; }

        public void Refresh()
        {
            SerialNumber = Info.ReadDmi("product_serial", "bios_version") ?? Environment.MachineName;
        }
    }

    public interface IHardwareIdItem
    {
        string Value { get; }
    }

    /// <summary>One hardware id; two items are equal when their values are.</summary>
    public class HardwareIdItem : IHardwareIdItem
    {
        public HardwareIdItem(string value) { Value = value?.Trim() ?? ""; }

        public string Value { get; }

        public override bool Equals(object obj) => obj is IHardwareIdItem other && other.Value == Value;
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value;
    }
}
