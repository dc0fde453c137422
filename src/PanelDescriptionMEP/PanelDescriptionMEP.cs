using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelDescriptionMEP
{
    /// <summary>
    /// Ribbon panel that groups the duct description tools; a single shared instance is exposed
    /// through Instance.
    /// </summary>
    public class PanelDescriptionMEP : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelDescriptionMEP _Instance = new PanelDescriptionMEP();

        public static PanelDescriptionMEP Instance
        {
            get
            {
                return _Instance;
            }
        }

        public static FeatureData DuctDescription = new FeatureData
        {
            ID = 94,
            Name = "DuctDescription",
            Text = Internal.Buttons.Localization.BtnDuctDescription,
            CommandPath = "RevitTools.PanelDescriptionMEP.DuctDescription.DuctDescriptionCommand",
            HashTag = "#DuctDescription",
            ImageName = "DuctDescription.png",
            RequiredLicenseType = LicenseType.Free,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// The DuctAnnotation folder of this panel holds no command; the command stands in PanelDucts,
        /// where every class validates a licence, so it needs the Full license.
        /// </summary>
        public static FeatureData DuctAnnotation = new FeatureData
        {
            ID = 95,
            Name = "DuctAnnotation",
            Text = Internal.Buttons.Localization.BtnDuctAnnotation,
            CommandPath = "RevitTools.PanelDucts.DuctAnnotation.Command",
            HashTag = "#DuctAnnotation",
            ImageName = "DuctAnnotation.png",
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
                    DuctDescription,
                    DuctAnnotation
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
