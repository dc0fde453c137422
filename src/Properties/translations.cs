using System.Resources;

namespace RevitTools.Properties
{
    /// <summary>
    /// The add-in's translated texts (translations.resx), by the area that shows them.
    /// </summary>
    public static class translations
    {
        static readonly ResourceManager ResourceManager = new ResourceManager("RevitTools.Properties.translations", typeof(translations).Assembly);

        /// <summary>
        /// The text's translation where one is held, else the text itself.
        /// </summary>
        public static string Localize(string text)
        {
            return text == null ? null : ResourceManager.GetString(text) ?? text;
        }

        public static class Application
        {
            public static string TrialRemainingDays => ResourceManager.GetString(nameof(TrialRemainingDays));

            public static string TrialExpired => ResourceManager.GetString(nameof(TrialExpired));

            public static string NotLicensed => ResourceManager.GetString(nameof(NotLicensed));
        }
    }
}
