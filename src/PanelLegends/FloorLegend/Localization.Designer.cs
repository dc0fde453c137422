namespace RevitTools.PanelLegends.FloorLegend {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Localization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.PanelLegends.FloorLegend.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string BtnClose {
            get {
                return ResourceManager.GetString("BtnClose", resourceCulture);
            }
        }
        
        public static string CbComment {
            get {
                return ResourceManager.GetString("CbComment", resourceCulture);
            }
        }
        
        public static string CbDesc {
            get {
                return ResourceManager.GetString("CbDesc", resourceCulture);
            }
        }
        
        public static string CbMark {
            get {
                return ResourceManager.GetString("CbMark", resourceCulture);
            }
        }
        
        public static string CbName {
            get {
                return ResourceManager.GetString("CbName", resourceCulture);
            }
        }
        
        public static string FloorLegend {
            get {
                return ResourceManager.GetString("FloorLegend", resourceCulture);
            }
        }
        
        public static string FloorLegendDescription {
            get {
                return ResourceManager.GetString("FloorLegendDescription", resourceCulture);
            }
        }
        
        public static string GeneratedNo {
            get {
                return ResourceManager.GetString("GeneratedNo", resourceCulture);
            }
        }
        
        public static string GeneratedYes {
            get {
                return ResourceManager.GetString("GeneratedYes", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_DialogHeadLine {
            get {
                return ResourceManager.GetString("Legenda_podlahy_DialogHeadLine", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_form1 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_form1", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_form2 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_form2", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_form3 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_form3", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_form4 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_form4", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_form5 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_form5", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_form6 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_form6", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_grid1 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_grid1", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_grid2 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_grid2", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_grid3 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_grid3", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_Msg1 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_Msg1", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_Msg2 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_Msg2", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_Msg3 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_Msg3", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_Msg4 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_Msg4", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_Msg5 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_Msg5", resourceCulture);
            }
        }
        
        public static string Legenda_podlahy_Msg6 {
            get {
                return ResourceManager.GetString("Legenda_podlahy_Msg6", resourceCulture);
            }
        }
        
        public static string MaterialNotSet {
            get {
                return ResourceManager.GetString("MaterialNotSet", resourceCulture);
            }
        }
        
        public static string PanelDevelopment {
            get {
                return ResourceManager.GetString("PanelDevelopment", resourceCulture);
            }
        }
        
        public static string RibbonTab {
            get {
                return ResourceManager.GetString("RibbonTab", resourceCulture);
            }
        }
    }
}
