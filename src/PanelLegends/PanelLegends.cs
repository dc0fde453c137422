using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelLegends
{
    /// <summary>
    /// Ribbon panel that groups the legend tools; a single shared instance is exposed through
    /// Instance.
    /// </summary>
    public class PanelLegends : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelLegends _Instance = new PanelLegends();

        public static PanelLegends Instance
        {
            get
            {
                return _Instance;
            }
        }

        public static FeatureData FloorLegend = new FeatureData
        {
            ID = 91,
            Name = "FloorLegend",
            Text = Internal.Buttons.Localization.BtnFloorLegend,
            CommandPath = "RevitTools.PanelLegends.FloorLegend.FloorLegendCommand",
            HashTag = "#FloorLegend",
            ImageName = "FloorLegend.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// The type legend classes validate a licence in their static constructors, so it needs the
        /// Full license.
        /// </summary>
        public static FeatureData TypeLegend = new FeatureData
        {
            ID = 92,
            Name = "TypeLegend",
            Text = Internal.Buttons.Localization.BtnTypeLegend,
            CommandPath = "RevitTools.PanelLegends.TypeLegend.TypeLegendCommand",
            HashTag = "#TypeLegend",
            ImageName = "TypeLegend.png",
            RequiredLicenseType = LicenseType.Full,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData DataFromSchedule = new FeatureData
        {
            ID = 99,
            Name = "DataFromSchedule",
            Text = Internal.Buttons.Localization.BtnDataFromSchedule,
            CommandPath = "RevitTools.PanelLegends.GetDataFromSchedule.DataFromScheduleCommand",
            HashTag = "#DataFromSchedule",
            ImageName = "DataFromSchedule.png",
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
                    FloorLegend,
                    TypeLegend,
                    DataFromSchedule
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
