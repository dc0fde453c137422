using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelModify
{
    /// <summary>
    /// Ribbon panel for the modify tools. A single shared instance is exposed through Instance.
    /// </summary>
    public class PanelModify : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelModify _Instance = new PanelModify();

        public static PanelModify Instance
        {
            get
            {
                return _Instance;
            }
        }

        public static FeatureData JoinGeometry = new FeatureData
        {
            ID = 131,
            Name = "JoinGeometry",
            Text = Internal.Buttons.Localization.BtnJoinGeometry,
            CommandPath = "RevitTools.PanelModify.JoinGeometry.Command",
            HashTag = "#JoinGeometry",
            ImageName = "JoinGeometry.png",
            RequiredLicenseType = LicenseType.Full
        };

        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public override List<FeatureData> Features
        {
            get
            {
                return new List<FeatureData> { JoinGeometry };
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
