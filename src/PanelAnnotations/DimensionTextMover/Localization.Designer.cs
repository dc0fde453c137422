namespace RevitTools.PanelAnnotations.DimensionTextMover {
    /// <summary>
    ///   Třída prostředků pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována generátorem StronglyTypedResourceBuilder
    // pomocí nástroje, například ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člen, upravte soubor .ResX a spusťte si znovu program ResGen
    // s možností /str nebo si znovu spusťte sestavení sady Visual Studio.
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
        ///   Vrací formátovaný uložený objekt ResourceManager s mezipamětí používaný touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RevitTools.PanelAnnotations.DimensionTextMover.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledání prostředků pomocí této třídy prostředků.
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
        ///   Vyhledá lokalizovaný řetězec podobný Move dimension numbers.
        /// </summary>
        public static string ToolTitle {
            get {
                return ResourceManager.GetString("ToolTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Move position values of the dimensions.
        /// </summary>
        public static string ToolDescription {
            get {
                return ResourceManager.GetString("ToolDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Selection.
        /// </summary>
        public static string GroupBoxSelect_Header {
            get {
                return ResourceManager.GetString("GroupBoxSelect_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Select all Dimensions in View.
        /// </summary>
        public static string RbAllDimensionsInView_Content {
            get {
                return ResourceManager.GetString("RbAllDimensionsInView_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Select only selected Dimensions.
        /// </summary>
        public static string RbOnlySelectedDimensions_Content {
            get {
                return ResourceManager.GetString("RbOnlySelectedDimensions_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Move to.
        /// </summary>
        public static string GroupBoxMoveTo_Header {
            get {
                return ResourceManager.GetString("GroupBoxMoveTo_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný  Dimension line.
        /// </summary>
        public static string RbMoveOnDimensionLine_Content {
            get {
                return ResourceManager.GetString("RbMoveOnDimensionLine_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Outside Dimension line with reference.
        /// </summary>
        public static string RbMoveOutsideDimensionLineWithReference_Content {
            get {
                return ResourceManager.GetString("RbMoveOutsideDimensionLineWithReference_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný  Outside Dimension line.
        /// </summary>
        public static string RbMoveOutsideDimensionLine_Content {
            get {
                return ResourceManager.GetString("RbMoveOutsideDimensionLine_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Change Dimension Position.
        /// </summary>
        public static string ProgressBarText_ChangePosition {
            get {
                return ResourceManager.GetString("ProgressBarText_ChangePosition", resourceCulture);
            }
        }

        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Load Data.
        /// </summary>
        public static string ProgressBarText_LoadData {
            get {
                return ResourceManager.GetString("ProgressBarText_LoadData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Change Position.
        /// </summary>
        public static string ButtonOK {
            get {
                return ResourceManager.GetString("ButtonOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Cancel.
        /// </summary>
        public static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Storno.
        /// </summary>
        public static string ButtonStorno {
            get {
                return ResourceManager.GetString("ButtonStorno", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Select Dimensions In View.
        /// </summary>
        public static string ButtonSelectFromView {
            get {
                return ResourceManager.GetString("ButtonSelectFromView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Reset Text Position.
        /// </summary>
        public static string ButtonResetTextPosition {
            get {
                return ResourceManager.GetString("ButtonResetTextPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný Error.
        /// </summary>
        public static string ErrorDialogTitle {
            get {
                return ResourceManager.GetString("ErrorDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný You must select at least first item in the List..
        /// </summary>
        public static string ErrorDialogMessage_NoSelection {
            get {
                return ResourceManager.GetString("ErrorDialogMessage_NoSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec podobný No Dimensions in View.
        /// </summary>
        public static string ErrorDialogMessage_NoDimensionsInView {
            get {
                return ResourceManager.GetString("ErrorDialogMessage_NoDimensionsInView", resourceCulture);
            }
        }
    }
}
