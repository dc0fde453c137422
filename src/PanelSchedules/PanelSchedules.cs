using RevitTools.Internal;
using RevitTools.Internal.UI.Toolbars;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitTools.Properties;

namespace RevitTools.PanelSchedules
{
    /// <summary>
    /// Panel definition for the schedule tools, held as a single instance created in the static
    /// constructor.
    /// </summary>
    public class PanelSchedules : PanelData
    {

        private static readonly PanelSchedules _Instance;

        public static PanelSchedules Instance
        {
            get { return _Instance; }
        }

        #region Features

        /// <summary>
        /// Text, ToolTip and Description are copied from settings when the class first initializes,
        /// so later setting changes are not reflected here. CommandPath names the command class as
        /// a string and has to follow any rename of that class.
        /// </summary>
        public static FeatureData ExportSchedules = new FeatureData()
        {
            ID = 38,
            Name = "ExportSchedules",
            Text = Settings.Default.KeyExportSchedules,
            ToolTip = Settings.Default.KeyExportSchedulesInfo,
            Description = Settings.Default.KeyExportSchedulesDescription,
            CommandPath = "RevitTools.PanelSchedules.Schedules.Export.Command",
            HashTag = "Forge_Export_Schedules",
            ImageName = "openFolder.png",
            RequiredLicenseType = LicenseType.Full,
            Style = Internal.Data.ButtonStyle.Stacked
        };

        public static FeatureData ImportSchedules = new FeatureData()
        {
            ID = 39,
            Name = "ImportSchedules",
            Text = Settings.Default.KeyImportSchedules,
            ToolTip = Settings.Default.KeyImportSchedulesInfo,
            Description = Settings.Default.KeyImportSchedulesDescription,
            CommandPath = "RevitTools.PanelSchedules.Schedules.Import.Command",
            HashTag = "Forge_Import_Schedules",
            ImageName = "saveFile.png",
            RequiredLicenseType = LicenseType.Full,
            Style = Internal.Data.ButtonStyle.Stacked
        };

        public static FeatureData CopyColumns = new FeatureData()
        {
            ID = 16,
            Name = "CopyColumns",
            Text = Settings.Default.KeyCopyColumns,
            ToolTip = Settings.Default.KeyCopyColumnsInfo,
            Description = Settings.Default.KeyCopyColumnDescription,
            CommandPath = "RevitTools.PanelSchedules.CopyColumns.Command",
            HashTag = "Forge_Copy_Columns",
            ImageName = "copy_columns.png",
            RequiredLicenseType = LicenseType.Full
        };

        #endregion

        #region Overrides
        /// <summary>
        /// Builds a new list on every read.
        /// </summary>
        public override List<FeatureData> Features
        {
            get {
                return new List<FeatureData> {
                        ExportSchedules,
                        ImportSchedules,
                        CopyColumns
                 };
            }
        }

        #endregion

        #region Constructor

        public PanelSchedules() : base(Internal.Panels.Localization.Schedules, 7) { }

        static PanelSchedules()
        {
            _Instance = new PanelSchedules();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a ribbon tab named after the Schedules name.
        /// </summary>
        public override void Create(CreationData creationData)
        {
            Internal.RevitTools.Instance.UiControlledApplication.CreateRibbonTab(Internal.Panels.Localization.Schedules);
        }

        #endregion
    }
}
