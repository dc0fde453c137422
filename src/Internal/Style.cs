using System.Drawing;
using Autodesk.Windows;
using System.Runtime.CompilerServices;

namespace RevitTools.Internal
{
    /// <summary>
    /// Display options for a ribbon item: its size and whether its text is shown.
    /// </summary>
    public class Style
    {
        public RibbonItemSize Size;
        public bool ShowText;

        /// <summary>
        /// The plain button: standard size, its text shown.
        /// </summary>
        public static Style None = new Style(RibbonItemSize.Standard, true);

        public Style(RibbonItemSize size, bool showText)
        {
            Size = size;
            ShowText = showText;
        }
    }
}
