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
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("RevitTools.PanelCivil3D.ImportDTM.Localization", typeof(Localization).Assembly);
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture { get { return resourceCulture; } set { resourceCulture = value; } }

        public static string ButtonNo { get { return ResourceManager.GetString("ButtonNo", resourceCulture); } }
        public static string ButtonNoCreateNew { get { return ResourceManager.GetString("ButtonNoCreateNew", resourceCulture); } }
        public static string ButtonOK { get { return ResourceManager.GetString("ButtonOK", resourceCulture); } }
        public static string ButtonSelectAgain { get { return ResourceManager.GetString("ButtonSelectAgain", resourceCulture); } }
        public static string ButtonStorno { get { return ResourceManager.GetString("ButtonStorno", resourceCulture); } }
        public static string ButtonYes { get { return ResourceManager.GetString("ButtonYes", resourceCulture); } }
        public static string InterfacesDetected { get { return ResourceManager.GetString("InterfacesDetected", resourceCulture); } }
        public static string LayerClass { get { return ResourceManager.GetString("LayerClass", resourceCulture); } }
        public static string LayerCut { get { return ResourceManager.GetString("LayerCut", resourceCulture); } }
        public static string LayerName { get { return ResourceManager.GetString("LayerName", resourceCulture); } }
        public static string ParamCut { get { return ResourceManager.GetString("ParamCut", resourceCulture); } }
        public static string ParamFill { get { return ResourceManager.GetString("ParamFill", resourceCulture); } }
        public static string ParamLayers { get { return ResourceManager.GetString("ParamLayers", resourceCulture); } }
        public static string ParamNet { get { return ResourceManager.GetString("ParamNet", resourceCulture); } }
        public static string ParamType { get { return ResourceManager.GetString("ParamType", resourceCulture); } }
        public static string ParseProblemDetailedException { get { return ResourceManager.GetString("ParseProblemDetailedException", resourceCulture); } }
        public static string ParseProblemUserException { get { return ResourceManager.GetString("ParseProblemUserException", resourceCulture); } }
        public static string RememberPathFormContent { get { return ResourceManager.GetString("RememberPathFormContent", resourceCulture); } }
        public static string RemoveSurfaceFormContent { get { return ResourceManager.GetString("RemoveSurfaceFormContent", resourceCulture); } }
        public static string SavedXMLNotFound { get { return ResourceManager.GetString("SavedXMLNotFound", resourceCulture); } }
        public static string ToolTitle { get { return ResourceManager.GetString("ToolTitle", resourceCulture); } }
        public static string XMLOriginCheckFalse { get { return ResourceManager.GetString("XMLOriginCheckFalse", resourceCulture); } }
        public static string XMLSelectFormTitle { get { return ResourceManager.GetString("XMLSelectFormTitle", resourceCulture); } }
    }
}
