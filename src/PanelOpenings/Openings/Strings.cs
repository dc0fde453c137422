using System.Resources;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// The openings windows' texts.
    /// </summary>
    public class Strings
    {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is made on first use and then reused. Its base name must match this
                // assembly's embedded resource name.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RevitTools.PanelOpenings.Openings.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Each text is looked up at every read in the current UI culture. A key with no entry
        /// gives null.
        /// </summary>
        public static string setupVzdalenostiOdPrvku => ResourceManager.GetString("setupVzdalenostiOdPrvku");

        public static string velikostiOtvoru => ResourceManager.GetString("velikostiOtvoru");

        public static string kategorie => ResourceManager.GetString("kategorie");

        public static string Ok => ResourceManager.GetString("Ok");

        public static string Storno => ResourceManager.GetString("Storno");

        public static string MEP_hlaseni => ResourceManager.GetString("MEP_hlaseni");

        public static string soubory => ResourceManager.GetString("soubory");

        public static string ARC_hlaseni => ResourceManager.GetString("ARC_hlaseni");

        public static string PrepinaniSouboru => ResourceManager.GetString("PrepinaniSouboru");
    }
}
