using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes
{
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class CurveContainer
    {
        public Curve Curve;
        Line Line;
        public XYZ StartPoint;
        public XYZ EndPoint;
        List<XYZ> DeepScanPoints;

        /// <summary>
        /// Runs once per type before first use; if the licence check throws, the type stays
        /// unusable for the rest of the process.
        /// </summary>
        static CurveContainer()
        {
            LicenseManager.Validate(typeof(CurveContainer));
        }

        public CurveContainer(Curve curve)
        {
            this.Curve = curve;

            // Only a curve whose runtime type is exactly Line takes the end-point path; every
            // other curve takes its first two tessellation points.
            if (Curve.GetType() == typeof(Line))
            {
                var line = (Line)Curve;
                if (line != null) InitializeProperties(line);
            }
            else GetLinePoints();
        }

        void InitializeProperties(Line line)
        {
            this.Line = line;
            this.GetLineEdgePoints();
        }

        void GetLineEdgePoints()
        {
            StartPoint = Curve.GetEndPoint(0);
            EndPoint = Curve.GetEndPoint(1);
        }

        void GetLinePoints()
        {
            var parameters = Curve.Tessellate();
            StartPoint = parameters[0];
            EndPoint = parameters[1];
        }

        /// <summary>
        /// Always two points, start then end, never a finer subdivision.
        /// </summary>
        public List<XYZ> Tesselate()
        {
            return new List<XYZ>() { StartPoint, EndPoint };
        }
    }
}
