using System;
using RevitTools.Internal.Data;

namespace RevitTools.PanelSettings.Setup.Data
{
    public class HolixaT4R
    {
        public static Uri About;
        /// <summary>
        /// Runs once, before About is first read; the URI stays relative to PathTo.Pages.
        /// </summary>
        static HolixaT4R()
        {
            About = new Uri(PathTo.Pages + "/About.xaml", UriKind.Relative);
        }
    }
}
