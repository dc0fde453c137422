using System.Collections.Generic;

namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// The parameters the window remembers between runs, each kept under the SettingInt of its name.
    /// </summary>
    public enum MemorySettings
    {
        Parameter1,
        Parameter2
    }

    public enum SettingLocal
    {
        KeepWindowAlive
    }

    public enum SettingBool
    {
        AllRoomsInDocument,
        AllRoomsInCurrentView
    }

    public enum SettingInt
    {
        Parameter1,
        Parameter2
    }

    public enum SettingString
    {
        Separator
    }

    /// <summary>
    /// Defaults of the settings kept on this machine, for the session.
    /// </summary>
    public static class SettingsHandler
    {
        public static readonly Dictionary<SettingLocal, bool> Registered = new Dictionary<SettingLocal, bool>();

        /// <summary>
        /// A setting registered again keeps its first default.
        /// </summary>
        public static void RegisterSetting(SettingLocal setting, bool defaultValue)
        {
            if (!Registered.ContainsKey(setting))
                Registered[setting] = defaultValue;
        }
    }
}
