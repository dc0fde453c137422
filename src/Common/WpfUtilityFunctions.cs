using System.Windows;

namespace RevitTools.Common
{
    public static class WpfUtilityFunctions
    {
        /// <summary>
        /// Shows the text in a message box over the window, or alone when there is none.
        /// </summary>
        public static void ShowInfo(Window owner, string text)
        {
            if (owner == null)
                MessageBox.Show(text);
            else
                MessageBox.Show(owner, text);
        }
    }
}
