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

        public Inside IsInside(BoundingBoxUV innerBox)
        {
            return default(Inside);
        }

        public bool IsInside(FaceAnalyzer faceAnalyzer)
        {
            return true;
        }

        bool AnalyseMin(UV min)
        {
            return true;
        }

        bool AnalyseMax(UV max)
        {
            return true;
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
