using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace RevitTools.PanelViews.QuickCropView
{
    public class Utils
    {
        /// <summary>
        /// Show active workplane to pick points
        /// </summary>
        /// <param name="document"></param>
        public static void ShowActiveWorkPlane(Document document)
        {
            document.ActiveView.ShowActiveWorkPlane();
        }
        /// <summary>
        /// Show active workplane to pick points
        /// </summary>
        /// <param name="activeView"></param>
        public static bool ShowActiveWorkPlane(View activeView)
        {
            return true;
        }
        /// <summary>
        /// Pick two point as start and end point of bounding box
        /// </summary>
        /// <param name="uiDocument"></param>
        public static XYZContainer PickPoints(UIDocument uiDocument)
        {
            // Points are picked in order on the view's active work plane, so that plane must be
            // set first. Pressing Esc throws and ends the command.
            var startPoint = uiDocument.Selection.PickPoint(Localization.SelectStartPoint);
            var endPoint = uiDocument.Selection.PickPoint(Localization.SelectEndPoint);

            // Whether the view is a plan is decided from uiDocument.ActiveView, not from
            // Service.ActiveView.
            return new XYZContainer(startPoint, endPoint, uiDocument.ActiveView);
        }
    }
}
