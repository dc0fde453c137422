using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelRooms
{
    /// <summary>
    /// Ribbon panel that groups the room tools; a single shared instance is exposed through
    /// Instance.
    /// </summary>
    public class PanelRooms : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelRooms _Instance = new PanelRooms();

        public static PanelRooms Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// RoomList has no long description string, so its Description is written here.
        /// </summary>
        public static FeatureData RoomList = new FeatureData
        {
            ID = 83,
            Name = "RoomList",
            Text = Internal.Buttons.Localization.BtnRoomsList,
            CommandPath = "RevitTools.PanelRooms.RoomArea.RoomListCommand",
            HashTag = "#RoomList",
            ImageName = "RoomList.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// No button or description string exists for this command, so its text is its name.
        /// </summary>
        public static FeatureData CenterRooms = new FeatureData
        {
            ID = 84,
            Name = "CenterRooms",
            Text = "CenterRooms",
            CommandPath = "RevitTools.PanelRooms.CenterRooms.Command",
            HashTag = "#CenterRooms",
            ImageName = "CenterRooms.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// Writes the finishes of walls, floors and ceilings into room parameters. Its room classes
        /// validate a licence in their static constructors, so it needs the Full license.
        /// </summary>
        /// <summary>
        /// The description strings validate a licence, so the tool's own texts stand here.
        /// </summary>
        public static FeatureData RoomHeight = new FeatureData
        {
            ID = 98,
            Name = "RoomHeight",
            Text = Internal.Buttons.Localization.BtnRoomHeight,
            ToolTip = global::RevitTools.PanelRooms.RoomHeight.Localization.ToolTitle,
            Description = global::RevitTools.PanelRooms.RoomHeight.Localization.ToolDescription,
            CommandPath = "RevitTools.PanelRooms.RoomHeight.Command",
            HashTag = "#RoomHeight",
            ImageName = "RoomHeight.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData RoomFinishes = new FeatureData
        {
            ID = 85,
            Name = "RoomFinishes",
            Text = Internal.Buttons.Localization.BtnRoomFinishes,
            CommandPath = "RevitTools.PanelRooms.RoomFinishes.Command",
            HashTag = "#RoomFinishes",
            ImageName = "RoomFinishes.png",
            RequiredLicenseType = LicenseType.Full,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData RoomFloor = new FeatureData
        {
            ID = 86,
            Name = "RoomFloor",
            Text = Internal.Buttons.Localization.BtnRoomFloors,
            CommandPath = "RevitTools.PanelRooms.RoomFloor.RoomFloorsCommand",
            HashTag = "#RoomFloor",
            ImageName = "RoomFloor.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData RoomToFloor = new FeatureData
        {
            ID = 87,
            Name = "RoomToFloor",
            Text = Internal.Buttons.Localization.BtnRoomToFloor,
            CommandPath = "RevitTools.PanelFloors.RoomToFloor.RoomToFloorCommand",
            HashTag = "#RoomToFloor",
            ImageName = "RoomToFloor.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// A new list is built on every read, so callers can change it without affecting the panel.
        /// </summary>
        public override List<FeatureData> Features
        {
            get
            {
                return new List<FeatureData>
                {
                    RoomList,
                    CenterRooms,
                    RoomHeight,
                    RoomFinishes,
                    RoomFloor,
                    RoomToFloor
                };
            }
        }

        /// <summary>
        /// Builds nothing itself; the panel is described only by Features.
        /// </summary>
        public override void Create(CreationData creationData)
        {
        }
    }
}
