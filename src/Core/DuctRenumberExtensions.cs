using Autodesk.Revit.DB;
using System;

namespace RevitTools.Core.Utility.Extension
{
    public static class DuctRenumberExtensions
    {
        /// <summary>
        /// The vertical distance from the point to the element's start, to sort candidates by.
        /// </summary>
        public static double DuctRenumberVerticalSort(this Element element, XYZ point)
        {
            return Math.Abs(StartOf(element).Z - point.Z);
        }

        /// <summary>
        /// True when the element starts elsewhere than at the point.
        /// </summary>
        public static bool DuctRenumberNormalSort(this Element element, XYZ point)
        {
            return !StartOf(element).IsAlmostEqualTo(point);
        }

        /// <summary>
        /// The height of the curve's profile: its height, or its diameter when it is round.
        /// </summary>
        public static double DuctRenumberHeight(this MEPCurve mepCurve)
        {
            return mepCurve.Height > 0 ? mepCurve.Height : mepCurve.Diameter;
        }

        private static XYZ StartOf(Element element)
        {
            return element.Location is LocationCurve curve ? curve.Curve.GetEndPoint(0) : ((LocationPoint)element.Location).Point;
        }
    }

    public static class UnitConversion
    {
        /// <summary>
        /// A value given in display units per foot back in internal units (feet).
        /// </summary>
        public static double ConvertToInternal(double value, double unitsPerFoot)
        {
            return value / unitsPerFoot;
        }
    }
}
