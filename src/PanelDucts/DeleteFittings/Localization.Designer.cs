namespace RevitTools.PanelDucts.DeleteFittings {
    using Ixsato.Licence.UI.WPF;
    using System.ComponentModel;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static Localization() {
            LicenseManager.Validate(typeof(Localization));
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.PanelDucts.DeleteFittings.Localization", typeof(Localization).Assembly);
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
        
        public static string DeleteFittingSetSettings {
            get {
                return ResourceManager.GetString("DeleteFittingSetSettings", resourceCulture);
            }
        }
        
        public static string DeleteFittingBadFamily {
            get {
                return ResourceManager.GetString("DeleteFittingBadFamily", resourceCulture);
            }
        }
        
        public static string DeleteFittingError {
            get {
                return ResourceManager.GetString("DeleteFittingError", resourceCulture);
            }
        }
        
        public static string DeleteFittingSave {
            get {
                return ResourceManager.GetString("DeleteFittingSave", resourceCulture);
            }
        }
        
        public static string DeleteFittingTabulka {
            get {
                return ResourceManager.GetString("DeleteFittingTabulka", resourceCulture);
            }
        }
        
        public static string DeleteFittingTitle {
            get {
                return ResourceManager.GetString("DeleteFittingTitle", resourceCulture);
            }
        }
        
        public static string DeleteFittingbtnOK {
            get {
                return ResourceManager.GetString("DeleteFittingbtnOK", resourceCulture);
            }
        }
        
        public static string DeleteFittingbtnStorno {
            get {
                return ResourceManager.GetString("DeleteFittingbtnStorno", resourceCulture);
            }
        }
        
        public static string DeleteFittingchbVykreslit {
            get {
                return ResourceManager.GetString("DeleteFittingchbVykreslit", resourceCulture);
            }
        }
        
        public static string DeleteFittingDuctName {
            get {
                return ResourceManager.GetString("DeleteFittingDuctName", resourceCulture);
            }
        }
        
        public static string DeleteFittingPipeName {
            get {
                return ResourceManager.GetString("DeleteFittingPipeName", resourceCulture);
            }
        }
        
        public static string DeleteFittinglblSquare {
            get {
                return ResourceManager.GetString("DeleteFittinglblSquare", resourceCulture);
            }
        }
        
        public static string DeleteFittinglblRound {
            get {
                return ResourceManager.GetString("DeleteFittinglblRound", resourceCulture);
            }
        }
        
        public static string DeleteFittingFamilyNotActive {
            get {
                return ResourceManager.GetString("DeleteFittingFamilyNotActive", resourceCulture);
            }
        }
    }
}
