namespace RevitTools.Properties {
    
    public sealed partial class Settings {
        
        /// <summary>
        /// The terrain file the DTM import remembers; its file dialog opens on it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ImportDTMSourceFile {
            get {
                return ((string)(this["ImportDTMSourceFile"]));
            }
            set {
                this["ImportDTMSourceFile"] = value;
            }
        }
    }
}
