using Autodesk.Revit.DB;
using System;

namespace RevitTools.PanelViews.QuickCropView
{
    public class XYZContainer
    {
        ViewPlanRange ViewPlanRange;
        XYZ StartPoint;
        XYZ EndPoint;
        /// <summary>
        /// Create container
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="activeView"></param>
        public XYZContainer(XYZ startPoint, XYZ endPoint, View activeView)
        {
            // Any view type whose name contains Plan takes its Z values from the view range; other
            // views keep the picked points as they are.
            if (activeView.ViewType.ToString().Contains("Plan"))
            {
                ViewPlanRange = new ViewPlanRange(activeView as ViewPlan);
            }
            ModifyPoints(startPoint, endPoint);
        }
        /// <summary>
        /// Set start and end points base on its elevation
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        void ModifyPoints(XYZ startPoint, XYZ endPoint)
        {
            if (ViewPlanRange == null)
            {
                StartPoint = startPoint;
                EndPoint = endPoint;
                return;
            }
            // Only Z changes. Example: picks at Z 0 with a bottom level at 0 and a top level at 3
            // give a box Z range of 0 to 3.
            StartPoint = new XYZ(startPoint.X, startPoint.Y, ViewPlanRange.BottomElevation);
            EndPoint = new XYZ(endPoint.X, endPoint.Y, ViewPlanRange.TopElevation);
        }

        public BoundingBoxXYZ CalculateBoundingBox()
        {
            // Min and Max are taken per axis, so the pick order does not matter. Start (5,1) and
            // end (2,4) give Min (2,1) and Max (5,4).
            return new BoundingBoxXYZ()
            {
                Min = new XYZ(Math.Min(StartPoint.X, EndPoint.X), Math.Min(StartPoint.Y, EndPoint.Y), Math.Min(StartPoint.Z, EndPoint.Z)),
                Max = new XYZ(Math.Max(StartPoint.X, EndPoint.X), Math.Max(StartPoint.Y, EndPoint.Y), Math.Max(StartPoint.Z, EndPoint.Z))
            };
        }
    }
}
