namespace RevitTools.PanelDucts.DuctSplitter {
    /// <summary>
    ///   Třída prostředku silného typu pro vyhledávání lokalizovaných řetězců apod.
    /// </summary>
    // Tato třída byla automaticky generována třídou StronglyTypedResourceBuilder
    // pomocí programu StronglyTypedResourceBuilder. K zavolání attributu byl použit program ResGen
    // nebo aplikace Visual Studio.
    // Pokud chcete do tohoto attributu přidat nebo odebrat nějaký člen, zpracujte prosím soubor .ResX
    // a znovu spustte nástroj programu ResGen s parametrem /str nebo znovu sestavte projekt VS.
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
        ///   Vrací v mezipaměti uložený attribut ResourceManager použitý touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxsatoTools.DuctSplitter.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této silně typizované třídy prostředků.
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
        ///   Vyhledá řetězec s názvem Potrubi_generovat podobný Generovat.
        /// </summary>
        public static string Potrubi_generovat {
            get {
                return ResourceManager.GetString("Potrubi_generovat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubi_hranate_delka podobný Délka násady (%1/x) [mm].
        /// </summary>
        public static string Potrubi_hranate_delka {
            get {
                return ResourceManager.GetString("Potrubi_hranate_delka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubi_kulate_delka podobný Délka násady (%1/x) [mm].
        /// </summary>
        public static string Potrubi_kulate_delka {
            get {
                return ResourceManager.GetString("Potrubi_kulate_delka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubi_pipe_delka podobný Délka násady (%1/x) [m].
        /// </summary>
        public static string Potrubi_pipe_delka {
            get {
                return ResourceManager.GetString("Potrubi_pipe_delka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubi_posmeru podobný Po směru hodinových ručiček.
        /// </summary>
        public static string Potrubi_posmeru {
            get {
                return ResourceManager.GetString("Potrubi_posmeru", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubi_protismeru podobný Proti směru hodinových ručiček.
        /// </summary>
        public static string Potrubi_protismeru {
            get {
                return ResourceManager.GetString("Potrubi_protismeru", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Nastaveni podobný Nastavení.
        /// </summary>
        public static string Nastaveni {
            get {
                return ResourceManager.GetString("Nastaveni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubi_Rozdeleni podobný Rozdělení.
        /// </summary>
        public static string Potrubi_Rozdeleni {
            get {
                return ResourceManager.GetString("Potrubi_Rozdeleni", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem Potrubí_Rozdělení_description podobný Popisek k aplikaci.
        /// </summary>
        public static string Potrubí_Rozdělení_description {
            get {
                return ResourceManager.GetString("Potrubí_Rozdělení_description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem BtnClose podobný Zavřít.
        /// </summary>
        public static string BtnClose {
            get {
                return ResourceManager.GetString("BtnClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem PromptNumberNotZero podobný Zadejte číslo s hodnotou rovnou nebo větší než nula.
        /// </summary>
        public static string PromptNumberNotZero {
            get {
                return ResourceManager.GetString("PromptNumberNotZero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem UnionFamilyMissing podobný V projektu chybí rodina tvarovky ixsato systems: TV_FL_ROHOVA_KOLENO_REDUKCE.
        /// </summary>
        public static string UnionFamilyMissing {
            get {
                return ResourceManager.GetString("UnionFamilyMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá řetězec s názvem ToolTitle podobný Potrubí - Rozdělení.
        /// </summary>
        public static string ToolTitle {
            get {
                return ResourceManager.GetString("ToolTitle", resourceCulture);
            }
        }
    }
}
