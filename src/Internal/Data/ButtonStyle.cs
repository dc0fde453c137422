using Autodesk.Windows;

namespace RevitTools.Internal.Data {
    public static class ButtonStyle {
        /// <summary>
        /// Stacked items use the Large ribbon item size, with the second Style argument false.
        /// </summary>
        public static Style Stacked = new Style(RibbonItemSize.Large, false);
    }
}
