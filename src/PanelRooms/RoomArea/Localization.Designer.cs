namespace RevitTools.PanelRooms.RoomArea {
    using System.Reflection;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.PanelRooms.RoomArea.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ukončit.
        /// </summary>
        public static string BtnClose {
            get {
                return ResourceManager.GetString("BtnClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spočítat znovu.
        /// </summary>
        public static string CalculatedNo {
            get {
                return ResourceManager.GetString("CalculatedNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha místnosti je již spočítána.
        /// </summary>
        public static string CalculatedYes {
            get {
                return ResourceManager.GetString("CalculatedYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Půdorys místnosti nebyl nalezen.
        /// </summary>
        public static string FloorPlanMissing {
            get {
                return ResourceManager.GetString("FloorPlanMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha.
        /// </summary>
        public static string Plocha {
            get {
                return ResourceManager.GetString("Plocha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Celková plocha.
        /// </summary>
        public static string Plocha_Celkova_plocha {
            get {
                return ResourceManager.GetString("Plocha_Celkova_plocha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vestavěný příkaz.
        /// </summary>
        public static string Plocha_description {
            get {
                return ResourceManager.GetString("Plocha_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha je již spočítána.
        /// </summary>
        public static string Plocha_jiz_spocitana {
            get {
                return ResourceManager.GetString("Plocha_jiz_spocitana", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha místnosti.
        /// </summary>
        public static string Plocha_mistnost {
            get {
                return ResourceManager.GetString("Plocha_mistnost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha místnostiL.
        /// </summary>
        public static string Plocha_mistnosti {
            get {
                return ResourceManager.GetString("Plocha_mistnosti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha spočítána.
        /// </summary>
        public static string Plocha_Plocha_spocitana {
            get {
                return ResourceManager.GetString("Plocha_Plocha_spocitana", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plocha střechy.
        /// </summary>
        public static string plocha_strechy {
            get {
                return ResourceManager.GetString("plocha_strechy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Veškeré podlahy musí být bočně propojeny.
        /// </summary>
        public static string plocha_strechy_message {
            get {
                return ResourceManager.GetString("plocha_strechy_message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vyberte místnost.
        /// </summary>
        public static string Plocha_vyberte_mistnost {
            get {
                return ResourceManager.GetString("Plocha_vyberte_mistnost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spočítat plochu místnosti.
        /// </summary>
        public static string PlochaMistnosti {
            get {
                return ResourceManager.GetString("PlochaMistnosti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ukončit.
        /// </summary>
        public static string PlochaMistnosti_Close {
            get {
                return ResourceManager.GetString("PlochaMistnosti_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3. Vyberte softwarové otvory ploch místností.
        /// </summary>
        public static string PlochaMistnosti_grid0 {
            get {
                return ResourceManager.GetString("PlochaMistnosti_grid0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3. Vytvoření parametru musí být potvrzeno a všechny projekty otevřeny ve výhradním režimu.
        /// </summary>
        public static string PlochaMistnosti_grid1 {
            get {
                return ResourceManager.GetString("PlochaMistnosti_grid1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Podmínky nutné ke spuštění příkazu.
        /// </summary>
        public static string PlochaMistnosti_Headline {
            get {
                return ResourceManager.GetString("PlochaMistnosti_Headline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Otvor.
        /// </summary>
        public static string PlochaMistnosti_Otvor {
            get {
                return ResourceManager.GetString("PlochaMistnosti_Otvor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Patří do místnosti.
        /// </summary>
        public static string PlochaMistnosti_PatriDoMistnosti {
            get {
                return ResourceManager.GetString("PlochaMistnosti_PatriDoMistnosti", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hledat otvory.
        /// </summary>
        public static string PlochaMistnosti_SelectOpenings {
            get {
                return ResourceManager.GetString("PlochaMistnosti_SelectOpenings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spočítat plochu.
        /// </summary>
        public static string PlochaMistnosti_SpocitatPlochu {
            get {
                return ResourceManager.GetString("PlochaMistnosti_SpocitatPlochu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vytvořit parametr.
        /// </summary>
        public static string PlochaMistnosti_Vytvorit {
            get {
                return ResourceManager.GetString("PlochaMistnosti_Vytvorit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Přiblížit.
        /// </summary>
        public static string PlochaMistnosti_Zoom {
            get {
                return ResourceManager.GetString("PlochaMistnosti_Zoom", resourceCulture);
            }
        }
    }
}
