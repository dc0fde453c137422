using System.Globalization;

namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// Looks up the legend tool's texts in its resources for one culture.
    /// </summary>
    public class TextResProvider
    {
        private readonly CultureInfo culture;

        private TextResProvider(CultureInfo culture)
        {
            this.culture = culture;
        }

        public static TextResProvider InitializeTextResProvider(string cultureName) =>
            new TextResProvider(CultureInfo.GetCultureInfo(cultureName));

        /// <summary>
        /// The text of the key, or the key itself when the resources hold none.
        /// </summary>
        public string GetResourceValue(string key) =>
            Localization.ResourceManager.GetString(key, culture) ?? key;
    }
}
