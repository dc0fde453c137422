using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace RevitTools.Internal
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
                    resourceMan = new ResourceManager("RevitTools.Internal.Localization", typeof(Localization).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string AppTitle => ResourceManager.GetString("AppTitle", resourceCulture);

        public static string TbCustom => ResourceManager.GetString("TbCustom", resourceCulture);

        public static string ThemeDark => ResourceManager.GetString("ThemeDark", resourceCulture);

        public static string ThemeLight => ResourceManager.GetString("ThemeLight", resourceCulture);

        public static string VersionCantBeChecked => ResourceManager.GetString("VersionCantBeChecked", resourceCulture);

        public static string VersionUpToDate => ResourceManager.GetString("VersionUpToDate", resourceCulture);
    }
}
