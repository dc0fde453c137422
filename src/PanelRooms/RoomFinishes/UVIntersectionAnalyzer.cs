using System.Linq;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes
{
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class UVIntersectionAnalyzer
    {
        Range URange;
        Range VRange;

        static UVIntersectionAnalyzer()
        {
            LicenseManager.Validate(typeof(UVIntersectionAnalyzer));
        }

        /// <summary>
        /// Each axis of the outer UV box becomes its own range so U and V can be tested separately.
        /// </summary>
        public UVIntersectionAnalyzer(BoundingBoxUV outerBox)
        {
            this.URange = new Range(outerBox.Min.U, outerBox.Max.U);
            this.VRange = new Range(outerBox.Min.V, outerBox.Max.V);
        }

        public UVIntersectionAnalyzer(BoundingBoxUV outerBox, double segmentLength)
        {
            this.URange = new Range(outerBox.Min.U, outerBox.Max.U);
            this.VRange = new Range(outerBox.Min.V, outerBox.Max.V);
        }

        /// <summary>
        /// Whole when both corners of the inner box lie in the outer box, Partly when one does.
        /// </summary>
        public Inside IsInside(BoundingBoxUV innerBox)
        {
            bool min = AnalyseMin(innerBox.Min);
            bool max = AnalyseMax(innerBox.Max);
            if (min && max) return Inside.Whole;
            if (min || max) return Inside.Partly;
            return Inside.None;
        }

        /// <summary>
        /// Whether every point of the face lies in the box in plan.
        /// </summary>
        public bool IsInside(FaceAnalyzer faceAnalyzer)
        {
            return faceAnalyzer.Tesselate().All(point => URange.IsInside(point.X) && VRange.IsInside(point.Y));
        }

        bool AnalyseMin(UV min)
        {
            return URange.IsInside(min.U) && VRange.IsInside(min.V);
        }

        bool AnalyseMax(UV max)
        {
            return URange.IsInside(max.U) && VRange.IsInside(max.V);
        }
    }

    /// <summary>
    /// One axis of a UV box, keeping the two bounds in the order they were passed; nothing swaps
    /// them.
    /// </summary>
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class Range
    {
        double Min;
        double Max;

        static Range()
        {
            LicenseManager.Validate(typeof(Range));
        }

        public Range(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }

        public bool IsInside(double value)
        {
            // Membership is decided by IsBetween with Min first and Max second.
            if (value.IsBetween(Min, Max)) return true;
            return false;
        }
    }
}
