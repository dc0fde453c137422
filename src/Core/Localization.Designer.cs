using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace RevitTools.Core.Localization
{
    public class Localization
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Localization()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RevitTools.Core.Localization", typeof(Localization).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string BtnSelect => ResourceManager.GetString("BtnSelect", resourceCulture);

        public static string MsgWrongSelect => ResourceManager.GetString("MsgWrongSelect", resourceCulture);

        public static string TaskDialogMessage => ResourceManager.GetString("TaskDialogMessage", resourceCulture);
    }
}
