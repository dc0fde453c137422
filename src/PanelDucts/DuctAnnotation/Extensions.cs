using Autodesk.Revit.DB;
using System;
using Ixsato.Licence.UI.WPF;
using System.ComponentModel;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public static class Extensions
    {
        static Extensions()
        {
            LicenseManager.Validate(typeof(Extensions));
        }

        /// <summary>
        /// True when the vector is perpendicular to viewUpVector within Settings.Tolerance,
        /// measured in radians.
        /// </summary>
        public static bool Is2DVertical(this XYZ vector, XYZ viewUpVector)
        {
            return Math.Abs(viewUpVector.AngleTo(vector) - Math.PI / 2) < App.thisApp.Settings.Tolerance;
        }

        /// <summary>
        /// True when the vector is parallel or antiparallel to viewRightDirection. The cross-product length
        /// scales with the vector's length, so the tolerance assumes a near-unit vector.
        /// </summary>
        public static bool Is2DHorizontal(this XYZ vector, XYZ viewRightDirection)
        {
            return vector.CrossProduct(viewRightDirection).GetLength() < App.thisApp.Settings.Tolerance;
        }

        /// <summary>
        /// Returns null when the vector is not horizontal. Otherwise it returns true when the angle
        /// to viewRightDirection is under 90°.
        /// </summary>
        public static bool? Is2DLeftToRight(this XYZ vector, XYZ viewRightDirection, XYZ viewUpVector)
        {
            if (Is2DHorizontal(vector, viewRightDirection))
            {
                return viewRightDirection.AngleTo(vector) < Math.PI/2;
            }
            return null;
        }
    }
}
