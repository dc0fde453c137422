namespace RevitTools.PanelModifyMEP
{
    using System.Collections.Generic;
    using RevitTools.Internal;

    public class PanelModifyMEP : PanelData
    {
        public static PanelModifyMEP Instance { get; } = new PanelModifyMEP();

        public static FeatureData DuctSplitter = new FeatureData()
        {
            ID = 62,
            Name = nameof(DuctSplitter),
            Text = Internal.Buttons.Localization.BtnDuctSplitter,
            CommandPath = $"{nameof(RevitTools)}.{nameof(PanelModifyMEP)}.{nameof(DuctSplitter)}.Command",
            HashTag = $"#{nameof(RevitTools)}-{nameof(PanelModifyMEP)}-{nameof(DuctSplitter)}",
            RequiredLicenseType = LicenseType.Full,
            ImageName = $"{nameof(DuctSplitter)}.png"
        };

        public static FeatureData DuctRenumber = new FeatureData()
        {
            ID = 63,
            Name = nameof(DuctRenumber),
            Text = Internal.Buttons.Localization.BtnDuctRenumber,
            CommandPath = $"{nameof(RevitTools)}.{nameof(PanelModifyMEP)}.{nameof(DuctRenumber)}.DuctRenumberCommand",
            HashTag = $"#{nameof(RevitTools)}-{nameof(PanelModifyMEP)}-{nameof(DuctRenumber)}",
            RequiredLicenseType = LicenseType.Full,
            ImageName = $"{nameof(DuctRenumber)}.png"
        };

        public static FeatureData DeleteFittings = new FeatureData()
        {
            ID = 64,
            Name = nameof(DeleteFittings),
            Text = Internal.Buttons.Localization.BtnDeleteFittings,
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
