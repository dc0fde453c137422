using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelViews.MeasureIn3D
{
    [LicenseProvider(typeof(Licencovanie))]
    public static class MathUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static MathUtils()
        {
            LicenseManager.Validate(typeof(MathUtils));
        }

        /// <summary>
        /// Revit stores lengths internally in feet, so 1 foot comes out as 304.8 mm.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertFeetsToMilimeters(double feets)
        {
            return UnitUtils.ConvertFromInternalUnits(
                feets, DisplayUnitType.DUT_MILLIMETERS);
        }

        /// <summary>
        /// Each coordinate is converted separately. A null point throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XYZ ConvertXYZToMilimeters(XYZ xyzToConvert)
        {
            return new XYZ(ConvertFeetsToMilimeters(xyzToConvert.X),
                ConvertFeetsToMilimeters(xyzToConvert.Y),
                ConvertFeetsToMilimeters(xyzToConvert.Z));
        }
    }
}
