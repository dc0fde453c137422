using RpTiFQF3dqN5Y2APV9M;
using System.ComponentModel;
using LicenseManager = System.ComponentModel.LicenseManager;

namespace RevitTools.PanelCivil3D.ImportDTM
{
    [LicenseProvider(typeof(f6iw3SFamvLJsFWwMD4))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Localization
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        static Localization()
        {
            LicenseManager.Validate(typeof(Localization));
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager

        {
            get { return null; }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture { get { return null; } set { } }

        public static string ButtonNo { get { return null; } }
        public static string ButtonNoCreateNew { get { return null; } }
        public static string ButtonOK { get { return null; } }
        public static string ButtonSelectAgain { get { return null; } }
        public static string ButtonStorno { get { return null; } }
        public static string ButtonYes { get { return null; } }
        public static string InterfacesDetected { get { return null; } }
        public static string LayerClass { get { return null; } }
        public static string LayerCut { get { return null; } }
        public static string LayerName { get { return null; } }
        public static string ParamCut { get { return null; } }
        public static string ParamFill { get { return null; } }
        public static string ParamLayers { get { return null; } }
        public static string ParamNet { get { return null; } }
        public static string ParamType { get { return null; } }
        public static string ParseProblemDetailedException { get { return null; } }
        public static string ParseProblemUserException { get { return null; } }
        public static string RememberPathFormContent { get { return null; } }
        public static string RemoveSurfaceFormContent { get { return null; } }
        public static string SavedXMLNotFound { get { return null; } }
        public static string ToolTitle { get { return null; } }
        public static string XMLOriginCheckFalse { get { return null; } }
        public static string XMLSelectFormTitle { get { return null; } }
    }
}
