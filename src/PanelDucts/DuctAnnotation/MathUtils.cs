using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Ixsato.Licence.UI.WPF;
using System.ComponentModel;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public static class MathUtils
    {
        static MathUtils()
        {
            LicenseManager.Validate(typeof(MathUtils));
        }

        /// <summary>
        /// Negative angles are shifted by 360 once, e.g. -90 becomes 270, which is about 4.712 rad.
        /// Angles below -360 stay negative.
        /// </summary>
        public static double ConvertDegreesToRadians(double angle)
        {
            if (angle < 0)
            {
                angle = 360 + angle;
            }
            double piDivided = Math.PI / 180;
            return angle * piDivided;
        }

        public static double ConvertRadiansToDegrees(double radians)
        {
            return radians * (180 / Math.PI);
        }

        /// <summary>
        /// 1 ft is exactly 304.8 mm.
        /// </summary>
        public static double ConvertFeetsToMilimeters(double feets)
        {
            return feets * 304.8;
        }

        public static double ConvertMilimetersToFeet(double milimeters)
        {
            return milimeters / 304.8;
        }

        /// <summary>
        /// The factor is rounded to 0.0930 (exact is 0.09290304), so 100 sq ft gives 9.30 m².
        /// </summary>
        public static double ConvertSquareFeetsToMeters(double squareFeets)
        {
            return squareFeets * 0.0930;
        }

        /// <summary>
        /// Inclusive, with bounds in either order, e.g. IsBetween(5, 1, 3) is true.
        /// </summary>
        public static bool IsBetween(double from, double to, double numberToCheck)
        {
            return (from <= numberToCheck && numberToCheck <= to) || (from >= numberToCheck && numberToCheck >= to);
        }

        /// <summary>
        /// Ends are matched through IsSimilarTo and interior values strictly. Bounds can be in
        /// either order.
        /// </summary>
        public static bool IsBetweenRounded(double from, double to, double numberToCheck)
        {
            return from.IsSimilarTo(numberToCheck) || to.IsSimilarTo(numberToCheck) || (from < numberToCheck && numberToCheck < to) || (from > numberToCheck && numberToCheck > to);
        }

        /// <summary>
        /// Compares signs as x/|x|. A zero gives NaN, which never equals anything, so any zero
        /// returns false.
        /// </summary>
        public static bool IsEqualSign(double number, double numberToCheck)
        {
            return number / Math.Abs(number) == numberToCheck / Math.Abs(numberToCheck);
        }

    }
}
