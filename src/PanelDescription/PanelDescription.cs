using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelDescription
{
    /// <summary>
    /// Ribbon panel that groups the description tools for stairs and structures; a single shared
    /// instance is exposed through Instance.
    /// </summary>
    public class PanelDescription : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelDescription _Instance = new PanelDescription();

        public static PanelDescription Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// The ArrowInStairs folder of this panel holds only an empty skeleton of the PanelAnnotations
        /// copy, so CommandPath names the PanelAnnotations command.
        /// </summary>
        public static FeatureData ArrowInStairs = new FeatureData
        {
            ID = 88,
            Name = "ArrowInStairs",
            Text = Internal.Buttons.Localization.BtnArrowInStairs,
            CommandPath = "RevitTools.PanelAnnotations.ArrowInStairs.Command",
            HashTag = "#ArrowInStairs",
            ImageName = "ArrowInStairs.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        public static FeatureData StructureDescription = new FeatureData
        {
            ID = 89,
            Name = "StructureDescription",
            Text = Internal.Buttons.Localization.BtnStructureDescription,
            CommandPath = "RevitTools.PanelDescription.StructureDescription.StructureDescriptionCommand",
            HashTag = "#StructureDescription",
            ImageName = "StructureDescription.png",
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
                    ArrowInStairs,
                    StructureDescription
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
