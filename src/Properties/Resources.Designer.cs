namespace RevitTools.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RevitTools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        public static string cancel {
            get { return ResourceManager.GetString("cancel", resourceCulture); }
        }
        
        public static string use {
            get { return ResourceManager.GetString("use", resourceCulture); }
        }

        /// <summary>
        ///   The images of the type legend's buttons: blank placeholders embedded in the icon folder.
        /// </summary>
        public static global::System.Drawing.Bitmap ButtonUpV2 => GetIcon("ButtonUpV2");

        public static global::System.Drawing.Bitmap ButtonDownV2 => GetIcon("ButtonDownV2");

        public static global::System.Drawing.Bitmap ButtonRightV2 => GetIcon("ButtonRightV2");

        public static global::System.Drawing.Bitmap ButtonLeftV2 => GetIcon("ButtonLeftV2");

        internal static global::System.Drawing.Bitmap GetIcon(string name) {
            var assembly = typeof(Resources).Assembly;
            using (var stream = assembly.GetManifestResourceStream("RevitTools.Icons." + name + ".png"))
            using (var image = new global::System.Drawing.Bitmap(stream))
                return new global::System.Drawing.Bitmap(image);
        }
    }
}
