using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelProject
{
    /// <summary>
    /// Ribbon panel for the project tools: the link checker and the level manager. A single shared
    /// instance is exposed through Instance.
    /// </summary>
    public class PanelProject : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelProject _Instance = new PanelProject();

        public static PanelProject Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// The descriptions of these features (Internal.Descriptions) sit behind a licence check of
        /// their own, so the buttons carry only their texts.
        /// </summary>
        public static FeatureData LinkChecker = new FeatureData
        {
            ID = 120,
            Name = "LinkChecker",
            Text = Internal.Buttons.Localization.BtnLinkChecker,
            CommandPath = "RevitTools.PanelProject.LinkChecker.Command",
            HashTag = "#LinkChecker",
            ImageName = "LinkChecker.png",
            RequiredLicenseType = LicenseType.Free
        };

        public static FeatureData LevelManager = new FeatureData
        {
            ID = 121,
            Name = "LevelManager",
            Text = Internal.Buttons.Localization.BtnLevelManager,
            CommandPath = "RevitTools.PanelProject.LevelManager.Command",
            HashTag = "#LevelManager",
            ImageName = "LevelManager.png",
            RequiredLicenseType = LicenseType.Full
        };

        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public override List<FeatureData> Features
        {
            get
            {
                return new List<FeatureData>
                {
                    LinkChecker,
                    LevelManager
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
