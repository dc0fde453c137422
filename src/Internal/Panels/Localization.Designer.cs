using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace RevitTools.Internal.Panels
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
                    resourceMan = new ResourceManager("RevitTools.Internal.Panels.Localization", typeof(Localization).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string Civil3D => ResourceManager.GetString("Civil3D", resourceCulture);

        public static string Connect => ResourceManager.GetString("Connect", resourceCulture);

        public static string Description => ResourceManager.GetString("Description", resourceCulture);

        public static string DescriptionMEP => ResourceManager.GetString("DescriptionMEP", resourceCulture);

        public static string Dimensions => ResourceManager.GetString("Dimensions", resourceCulture);

        public static string Ducts => ResourceManager.GetString("Ducts", resourceCulture);

        public static string Feedback => ResourceManager.GetString("Feedback", resourceCulture);

        public static string Filter => ResourceManager.GetString("Filter", resourceCulture);

        public static string Help => ResourceManager.GetString("Help", resourceCulture);

        public static string Insulation => ResourceManager.GetString("Insulation", resourceCulture);

        public static string Legends => ResourceManager.GetString("Legends", resourceCulture);

        public static string Manage => ResourceManager.GetString("Manage", resourceCulture);

        public static string MEP => ResourceManager.GetString("MEP", resourceCulture);

        public static string Modify => ResourceManager.GetString("Modify", resourceCulture);

        public static string ModifyMEP => ResourceManager.GetString("ModifyMEP", resourceCulture);

        public static string Openings => ResourceManager.GetString("Openings", resourceCulture);

        public static string Parameters => ResourceManager.GetString("Parameters", resourceCulture);

        public static string ParametersMEP => ResourceManager.GetString("ParametersMEP", resourceCulture);

        public static string Project => ResourceManager.GetString("Project", resourceCulture);

        public static string Rooms => ResourceManager.GetString("Rooms", resourceCulture);

        public static string Schedules => ResourceManager.GetString("Schedules", resourceCulture);

        public static string Settings => ResourceManager.GetString("Settings", resourceCulture);

        public static string Sheets => ResourceManager.GetString("Sheets", resourceCulture);

        public static string Standard => ResourceManager.GetString("Standard", resourceCulture);

        public static string Text => ResourceManager.GetString("Text", resourceCulture);

        public static string Tracker => ResourceManager.GetString("Tracker", resourceCulture);

        public static string Views => ResourceManager.GetString("Views", resourceCulture);
    }
}
