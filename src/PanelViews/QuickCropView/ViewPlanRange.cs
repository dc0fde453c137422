using Autodesk.Revit.DB;
using RevitTools;

namespace RevitTools.PanelViews.QuickCropView
{
    /// <summary>
    /// Requires Service.Document to be set before construction, since GetLevel reads it.
    /// </summary>
    public class ViewPlanRange
    {
        PlanViewRange ViewRange;
        Level BottomLevel;
        Level TopLevel;
        /// <summary>
        /// Each access resolves the level again and reads Elevation from it, so the clip plane must
        /// have an associated level.
        /// </summary>
        public double TopElevation => GetLevel(PlanViewPlane.TopClipPlane).Elevation;
        public double BottomElevation => GetLevel(PlanViewPlane.BottomClipPlane).Elevation;


        public ViewPlanRange(ViewPlan viewPlan)
        {
            InitializeProperties(viewPlan);
        }

        void InitializeProperties(ViewPlan viewPlan)
        {
            // Must be set first; both GetLevel calls below read ViewRange.
            ViewRange = viewPlan.GetViewRange();
            TopLevel = GetLevel(PlanViewPlane.TopClipPlane);
            BottomLevel = GetLevel(PlanViewPlane.BottomClipPlane);
        }

        Level GetLevel(PlanViewPlane viewPlane)
        {
            // A plane with no associated level yields InvalidElementId and gives null.
            return ViewRange.GetLevelId(viewPlane) == ElementId.InvalidElementId 
                                                            ? null 
                                                            : Service.Document.GetElement(
                                                                ViewRange.GetLevelId(viewPlane)) as Level;
        }
    }
}
