using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace RevitTools.Internal.Forms
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    public class Localization
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Localization()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RevitTools.Internal.Forms.Localization", typeof(Localization).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string BtnAbout => ResourceManager.GetString("BtnAbout", resourceCulture);

        public static string BtnAboutLink => ResourceManager.GetString("BtnAboutLink", resourceCulture);

        public static string BtnClose => ResourceManager.GetString("BtnClose", resourceCulture);

        public static string BtnUpgrade => ResourceManager.GetString("BtnUpgrade", resourceCulture);

        public static string BtnUpgradeLink => ResourceManager.GetString("BtnUpgradeLink", resourceCulture);

        public static string HlFeature => ResourceManager.GetString("HlFeature", resourceCulture);

        public static string TbAboutFeature => ResourceManager.GetString("TbAboutFeature", resourceCulture);

        public static string TbVersionInfo => ResourceManager.GetString("TbVersionInfo", resourceCulture);
    }
}
