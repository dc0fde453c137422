using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelInsulation
{
    /// <summary>
    /// Ribbon panel for the insulation tools. A single shared instance is exposed through Instance.
    /// </summary>
    public class PanelInsulation : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelInsulation _Instance = new PanelInsulation();

        public static PanelInsulation Instance
        {
            get
            {
                return _Instance;
            }
        }

        public static FeatureData DuctInsulation = new FeatureData
        {
            ID = 96,
            Name = "DuctInsulation",
            Text = Internal.Buttons.Localization.BtnDuctInsulation,
            CommandPath = "RevitTools.PanelDucts.DuctInsulation.Command",
            HashTag = "#DuctInsulation",
            ImageName = "DuctInsulation.png",
            RequiredLicenseType = LicenseType.Full
        };

        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        public override List<FeatureData> Features
        {
            get
            {
                return new List<FeatureData> { DuctInsulation };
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
