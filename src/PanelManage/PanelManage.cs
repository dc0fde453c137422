using System.Collections.Generic;
using RevitTools.Internal;
using RevitTools.Internal.Data;

namespace RevitTools.PanelManage
{
    /// <summary>
    /// Ribbon panel that groups the project and family parameter managers; a single shared instance
    /// is exposed through Instance.
    /// </summary>
    public class PanelManage : PanelData
    {
        /// <summary>
        /// Created once when the type initializes, so every caller of Instance sees the same panel.
        /// </summary>
        private static readonly PanelManage _Instance = new PanelManage();

        public static PanelManage Instance
        {
            get
            {
                return _Instance;
            }
        }

        /// <summary>
        /// Edits the project and shared parameter bindings. Its command checks the licence first, and
        /// its windows are licence-gated, so it needs the Full license.
        /// </summary>
        public static FeatureData ParameterManager = new FeatureData
        {
            ID = 76,
            Name = "ParameterManager",
            Text = Internal.Buttons.Localization.BtnParameterManager,
            CommandPath = "RevitTools.PanelManage.ParameterManager.ParameterManagerCommand",
            HashTag = "#ParameterManager",
            ImageName = "ParameterManager.png",
            RequiredLicenseType = LicenseType.Full,
            Style = ButtonStyle.Stacked
        };

        /// <summary>
        /// Adds and replaces family parameters. Its parameter classes are licence-gated, so it needs
        /// the Full license.
        /// </summary>
        public static FeatureData FamilyParameters = new FeatureData
        {
            ID = 77,
            Name = "FamilyParameters",
            Text = Internal.Buttons.Localization.BtnFamilyParameterManager,
            CommandPath = "RevitTools.PanelManage.FamilyParameters.EditFamilyParametersCommand",
            HashTag = "#FamilyParameters",
            ImageName = "FamilyParameters.png",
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
                    ParameterManager,
                    FamilyParameters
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
