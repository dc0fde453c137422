namespace RevitTools.Properties {
    
    public sealed partial class Settings {
        
        /// <summary>
        /// The folder of the tag families the duct description loads; empty is the add-in's Families folder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DuctDescriptionFamilyFolder {
            get {
                return ((string)(this["DuctDescriptionFamilyFolder"]));
            }
            set {
                this["DuctDescriptionFamilyFolder"] = value;
            }
        }
    }
}
