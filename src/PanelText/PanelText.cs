using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelText
{
    /// <summary>
    /// Ribbon panel for the text tools; a single shared instance is exposed through Instance.
    /// </summary>
    public class PanelText : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelText _Instance = new PanelText();

        public static PanelText Instance
        {
            get
            {
                return _Instance;
            }
        }

        public static FeatureData TextAlignment = new FeatureData
        {
            ID = 90,
            Name = "TextAlignment",
            Text = Internal.Buttons.Localization.BtnTextAlignment,
            CommandPath = "RevitTools.PanelText.TextAlignment.TextAlignmentCommand",
            HashTag = "#TextAlignment",
            ImageName = "TextAlignment.png",
            RequiredLicenseType = LicenseType.Free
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
                    TextAlignment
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
