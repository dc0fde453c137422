namespace RevitTools.PanelText.TextReplace {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    public class Localization {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RevitTools.PanelText.TextReplace.Localization", typeof(Localization).Assembly);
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

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string BtnClose {
            get {
                return ResourceManager.GetString("BtnClose", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Text Replace.
        /// </summary>
        public static string TextReplace {
            get {
                return ResourceManager.GetString("TextReplace", resourceCulture);
            }
        }

        public static string TextReplace_Aktualni_pohled {
            get {
                return ResourceManager.GetString("TextReplace_Aktualni_pohled", resourceCulture);
            }
        }

        public static string TextReplace_Cely_projekt {
            get {
                return ResourceManager.GetString("TextReplace_Cely_projekt", resourceCulture);
            }
        }

        public static string TextReplace_co_jsou_reg {
            get {
                return ResourceManager.GetString("TextReplace_co_jsou_reg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Jednoduchý nástroj, ktorý umožní nahradit zvolený textový reťazec v textovej poznámke iným textom..
        /// </summary>
        public static string TextReplace_description {
            get {
                return ResourceManager.GetString("TextReplace_description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ktorý text ma byť nahradený.
        /// </summary>
        public static string TextReplace_dialogheadline {
            get {
                return ResourceManager.GetString("TextReplace_dialogheadline", resourceCulture);
            }
        }

        public static string TextReplace_FirstCase {
            get {
                return ResourceManager.GetString("TextReplace_FirstCase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to regularni-vyrazy.
        /// </summary>
        public static string TextReplace_help_url_regular {
            get {
                return ResourceManager.GetString("TextReplace_help_url_regular", resourceCulture);
            }
        }

        public static string TextReplace_Lower {
            get {
                return ResourceManager.GetString("TextReplace_Lower", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nahradit.
        /// </summary>
        public static string TextReplace_Nahradit {
            get {
                return ResourceManager.GetString("TextReplace_Nahradit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Čím ma byť nahradeno.
        /// </summary>
        public static string TextReplace_nahradit_cim {
            get {
                return ResourceManager.GetString("TextReplace_nahradit_cim", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Regular i.
        /// </summary>
        public static string TextReplace_Regular {
            get {
                return ResourceManager.GetString("TextReplace_Regular", resourceCulture);
            }
        }

        public static string TextReplace_Regular_change {
            get {
                return ResourceManager.GetString("TextReplace_Regular_change", resourceCulture);
            }
        }

        public static string TextReplace_regularni_vyraz {
            get {
                return ResourceManager.GetString("TextReplace_regularni_vyraz", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rozsah.
        /// </summary>
        public static string TextReplace_Rozsah {
            get {
                return ResourceManager.GetString("TextReplace_Rozsah", resourceCulture);
            }
        }

        public static string TextReplace_Upper {
            get {
                return ResourceManager.GetString("TextReplace_Upper", resourceCulture);
            }
        }

        public static string TextReplace_Vybrane_prvky {
            get {
                return ResourceManager.GetString("TextReplace_Vybrane_prvky", resourceCulture);
            }
        }

        public static string TextReplace_zmena_velikosti {
            get {
                return ResourceManager.GetString("TextReplace_zmena_velikosti", resourceCulture);
            }
        }

        public static string TextReplace_Sentence_First_Up {
            get {
                return ResourceManager.GetString("TextReplace_Sentence_First_Up", resourceCulture);
            }
        }
    }
}
