using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelParameters
{
    /// <summary>
    /// Ribbon panel that groups the tools writing values into element parameters; a single shared
    /// instance is exposed through Instance.
    /// </summary>
    public class PanelParameters : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelParameters _Instance = new PanelParameters();

        public static PanelParameters Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Writes X/Y/Z coordinates into instance parameters. Its classes validate a licence in their
        /// static constructors, so it needs the Full license.
        /// </summary>
        public static FeatureData Coordinates = new FeatureData
        {
            ID = 78,
            Name = "Coordinates",
            Text = Internal.Buttons.Localization.BtnCoordinates,
            CommandPath = "RevitTools.PanelParameters.Coordinates.Command",
            HashTag = "#Coordinates",
            ImageName = "Coordinates.png",
            RequiredLicenseType = LicenseType.Full,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData Doors = new FeatureData
        {
            ID = 79,
            Name = "Doors",
            Text = Internal.Buttons.Localization.BtnDoors,
            CommandPath = "RevitTools.PanelParameters.Doors.Command",
            HashTag = "#Doors",
            ImageName = "Doors.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData ElementID = new FeatureData
        {
            ID = 97,
            Name = "ElementID",
            Text = Internal.Buttons.Localization.BtnElementID,
            CommandPath = "RevitTools.PanelParameters.ElementID.Command",
            HashTag = "#ElementID",
            ImageName = "ElementID.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData ElementLevel = new FeatureData
        {
            ID = 80,
            Name = "ElementLevel",
            Text = Internal.Buttons.Localization.BtnElementLevel,
            CommandPath = "RevitTools.PanelParameters.ElementLevel.Command",
            HashTag = "#ElementLevel",
            ImageName = "ElementLevel.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// No button or description string exists for this command, so its texts are written here.
        /// </summary>
        public static FeatureData FloorPerimeter = new FeatureData
        {
            ID = 81,
            Name = "FloorPerimeter",
            Text = "Floor\nPerimeter",
            CommandPath = "RevitTools.PanelParameters.FloorPerimeter.Command",
            HashTag = "#FloorPerimeter",
            ImageName = "FloorPerimeter.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// Writes the room or space of family instances into a parameter. Its helpers register a
        /// licence, so it needs the Full license.
        /// </summary>
        public static FeatureData ItemPlacement = new FeatureData
        {
            ID = 82,
            Name = "ItemPlacement",
            Text = Internal.Buttons.Localization.BtnItemPlacement,
            CommandPath = "RevitTools.PanelParameters.ItemPlacement.Command",
            HashTag = "#ItemPlacement",
            ImageName = "ItemPlacement.png",
            RequiredLicenseType = LicenseType.Full,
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
                    Coordinates,
                    Doors,
                    ElementID,
                    ElementLevel,
                    FloorPerimeter,
                    ItemPlacement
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
