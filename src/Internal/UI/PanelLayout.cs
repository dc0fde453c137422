using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Autodesk.Windows;
using System.Windows.Media;
using RevitTools.Common;
using RibbonPanel = Autodesk.Windows.RibbonPanel;
using UserControl = System.Windows.Controls.UserControl;

namespace RevitTools.Internal.UI
{
    public class PanelLayout
    {
        /// <summary>
        /// RibbonPanel from the Autodesk.Windows ribbon, not the Revit UI panel type of the same
        /// name.
        /// </summary>
        private RibbonPanel Item;

        public PanelLayout(ParentData parentData)
        {
        }

        public void SetStyle(LinearGradientBrush brush)
        {
        }
    }
}
