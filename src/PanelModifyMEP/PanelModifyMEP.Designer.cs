namespace RevitTools.PanelModifyMEP
{
    using System.Collections.Generic;
    using RevitTools.Core.Localization;
    using RevitTools.Internal;
    using SRF = RevitTools.Core.SharedResources.Features.Localization;

    public class PanelModifyMEP : PanelData
    {
        public static PanelModifyMEP Instance { get; } = new PanelModifyMEP();

        public static FeatureData DuctSplitter = new FeatureData()
        {
            ID = 62,
            Name = RevitTools.Core.Features.Localization.DuctSplitterName,
            Text = RevitTools.Core.Features.Localization.DuctSplitterText,
            ToolTip = RevitTools.Core.Features.Localization.DuctSplitterToolTip,
            Description = RevitTools.Core.Features.Localization.DuctSplitterLongText,
            CommandPath = $"{nameof(RevitTools)}.{nameof(PanelModifyMEP)}.{nameof(DuctSplitter)}.Command",
            HashTag = $"#{nameof(RevitTools)}-{nameof(PanelModifyMEP)}-{nameof(DuctSplitter)}",
            RequiredLicenseType = LicenseType.Full,
            ImageName = $"{nameof(DuctSplitter)}.png"
        };

        public static FeatureData DuctRenumber = new FeatureData()
        {
            ID = 63,
            Name = SRF.PanelModifyMEPDuctRenumberName,
            Text = SRF.PanelModifyMEPDuctRenumberText,
            ToolTip = SRF.PanelModifyMEPDuctRenumberToolTip,
            Description = SRF.PanelModifyMEPDuctRenumberLongText,
            CommandPath = $"{nameof(RevitTools)}.{nameof(PanelModifyMEP)}.{nameof(DuctRenumber)}.DuctRenumberCommand",
            HashTag = $"#{nameof(RevitTools)}-{nameof(PanelModifyMEP)}-{nameof(DuctRenumber)}",
            RequiredLicenseType = LicenseType.Full,
            ImageName = $"{nameof(DuctRenumber)}.png"
        };

        public static FeatureData DeleteFittings = new FeatureData()
        {
            ID = 64,
            Name = SRF.PanelModifyMEPDeleteFittingsName,
            Text = SRF.PanelModifyMEPDeleteFittingsText,
            ToolTip = SRF.PanelModifyMEPDeleteFittingsToolTip,
            Description = SRF.PanelModifyMEPDeleteFittingsLongText,
            CommandPath = $"{nameof(RevitTools)}.{nameof(PanelModifyMEP)}.{nameof(DeleteFittings)}.DeleteFittingCommand",
            HashTag = $"#{nameof(RevitTools)}-{nameof(PanelModifyMEP)}-{nameof(DeleteFittings)}",
            RequiredLicenseType = LicenseType.Full,
            ImageName = $"{nameof(DeleteFittings)}.png"
        };

        public override List<FeatureData> Features => new List<FeatureData>()
        {
            DuctSplitter,
            DuctRenumber,
            DeleteFittings
        };

        public override void Create(CreationData creationData)
        {

        }
    }
}
