using System.Collections.Generic;
using RevitTools.Internal;

namespace RevitTools.PanelSheets
{
    /// <summary>
    /// Ribbon panel for the sheet tools; a single shared instance is exposed through Instance.
    /// </summary>
    public class PanelSheets : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelSheets _Instance = new PanelSheets();

        public static PanelSheets Instance
        {
            get
            {
                return _Instance;
            }
        }

        public static FeatureData SheetFormats = new FeatureData
        {
            ID = 93,
            Name = "SheetFormats",
            Text = Internal.Buttons.Localization.BtnSheetsFormats,
            CommandPath = "RevitTools.PanelSheets.SheetFormats.CommandSheetFormats",
            HashTag = "#SheetFormats",
            ImageName = "SheetFormats.png",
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
                    SheetFormats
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
