namespace RevitTools.Properties {
    
    /// <summary>
    /// User settings of the add-in, kept by the .NET settings provider. Written by hand in the
    /// shape the settings designer generates.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Version {
            get {
                return ((string)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LicenseNumber {
            get {
                return ((string)(this["LicenseNumber"]));
            }
            set {
                this["LicenseNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IxsatoUser {
            get {
                return ((string)(this["IxsatoUser"]));
            }
            set {
                this["IxsatoUser"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Id {
            get {
                return ((string)(this["Id"]));
            }
            set {
                this["Id"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseTextInButton {
            get {
                return ((bool)(this["UseTextInButton"]));
            }
            set {
                this["UseTextInButton"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RevitTools wurde aktualisiert. Die Einstellungen wurden auf ihre Standardwerte zurückgesetzt. Version:")]
        public string KeyNewVersion2 {
            get {
                return ((string)(this["KeyNewVersion2"]));
            }
            set {
                this["KeyNewVersion2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Die RevitTools-Oberfläche konnte nicht aufgebaut werden.")]
        public string KeyCrash {
            get {
                return ((string)(this["KeyCrash"]));
            }
            set {
                this["KeyCrash"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fehler")]
        public string KeyError {
            get {
                return ((string)(this["KeyError"]));
            }
            set {
                this["KeyError"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 204")]
        public global::System.Drawing.Color EditableColor {
            get {
                return ((global::System.Drawing.Color)(this["EditableColor"]));
            }
            set {
                this["EditableColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("204, 229, 255")]
        public global::System.Drawing.Color LinkedColor {
            get {
                return ((global::System.Drawing.Color)(this["LinkedColor"]));
            }
            set {
                this["LinkedColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImageSourceToDimensionTextMover {
            get {
                return ((string)(this["ImageSourceToDimensionTextMover"]));
            }
            set {
                this["ImageSourceToDimensionTextMover"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ParameterLevel {
            get {
                return ((bool)(this["ParameterLevel"]));
            }
            set {
                this["ParameterLevel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ParameterSpanishLP {
            get {
                return ((string)(this["ParameterSpanishLP"]));
            }
            set {
                this["ParameterSpanishLP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RoomingPlus {
            get {
                return ((string)(this["RoomingPlus"]));
            }
            set {
                this["RoomingPlus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Room {
            get {
                return ((bool)(this["Room"]));
            }
            set {
                this["Room"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RevitTools")]
        public string ParametersGroupName {
            get {
                return ((string)(this["ParametersGroupName"]));
            }
            set {
                this["ParametersGroupName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingsFile {
            get {
                return ((string)(this["SettingsFile"]));
            }
            set {
                this["SettingsFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PromptForParameter {
            get {
                return ((bool)(this["PromptForParameter"]));
            }
            set {
                this["PromptForParameter"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bauteillisten\nexportieren")]
        public string KeyExportSchedules {
            get {
                return ((string)(this["KeyExportSchedules"]));
            }
            set {
                this["KeyExportSchedules"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bauteillisten nach Excel exportieren")]
        public string KeyExportSchedulesInfo {
            get {
                return ((string)(this["KeyExportSchedulesInfo"]));
            }
            set {
                this["KeyExportSchedulesInfo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Exportiert die gewählten Bauteillisten in eine Excel-Datei, ein Blatt je Liste.")]
        public string KeyExportSchedulesDescription {
            get {
                return ((string)(this["KeyExportSchedulesDescription"]));
            }
            set {
                this["KeyExportSchedulesDescription"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bauteillisten\nimportieren")]
        public string KeyImportSchedules {
            get {
                return ((string)(this["KeyImportSchedules"]));
            }
            set {
                this["KeyImportSchedules"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Bauteillisten aus Excel importieren")]
        public string KeyImportSchedulesInfo {
            get {
                return ((string)(this["KeyImportSchedulesInfo"]));
            }
            set {
                this["KeyImportSchedulesInfo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Schreibt die in Excel geänderten Werte zurück in die Elemente der Bauteillisten.")]
        public string KeyImportSchedulesDescription {
            get {
                return ((string)(this["KeyImportSchedulesDescription"]));
            }
            set {
                this["KeyImportSchedulesDescription"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Spalten\nkopieren")]
        public string KeyCopyColumns {
            get {
                return ((string)(this["KeyCopyColumns"]));
            }
            set {
                this["KeyCopyColumns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Werte einer Spalte in einen Parameter kopieren")]
        public string KeyCopyColumnsInfo {
            get {
                return ((string)(this["KeyCopyColumnsInfo"]));
            }
            set {
                this["KeyCopyColumnsInfo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Kopiert die Werte einer Spalte der Quell-Bauteilliste in einen Parameter der Zielelemente.")]
        public string KeyCopyColumnDescription {
            get {
                return ((string)(this["KeyCopyColumnDescription"]));
            }
            set {
                this["KeyCopyColumnDescription"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ordner auswählen")]
        public string KeySelectFolder {
            get {
                return ((string)(this["KeySelectFolder"]));
            }
            set {
                this["KeySelectFolder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Keine gültige Zahl")]
        public string KeyNotValidNumber {
            get {
                return ((string)(this["KeyNotValidNumber"]));
            }
            set {
                this["KeyNotValidNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Der Wert kann nicht zugewiesen werden")]
        public string KeyNotAssignable {
            get {
                return ((string)(this["KeyNotAssignable"]));
            }
            set {
                this["KeyNotAssignable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Der Parameter konnte nicht gesetzt werden")]
        public string KeyParameterException {
            get {
                return ((string)(this["KeyParameterException"]));
            }
            set {
                this["KeyParameterException"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("view")]
        public string ExtendedFilterStartingPosition {
            get {
                return ((string)(this["ExtendedFilterStartingPosition"]));
            }
            set {
                this["ExtendedFilterStartingPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExtendedFilterDefaultGroupBy {
            get {
                return ((bool)(this["ExtendedFilterDefaultGroupBy"]));
            }
            set {
                this["ExtendedFilterDefaultGroupBy"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ExtendedFilter")]
        public string ExtendedFilterPanelModule {
            get {
                return ((string)(this["ExtendedFilterPanelModule"]));
            }
            set {
                this["ExtendedFilterPanelModule"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExtendedFilterViewModule {
            get {
                return ((string)(this["ExtendedFilterViewModule"]));
            }
            set {
                this["ExtendedFilterViewModule"] = value;
            }
        }
    }
}
