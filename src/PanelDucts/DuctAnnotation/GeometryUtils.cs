using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Ixsato.Licence.UI.WPF;
using System.ComponentModel;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public static class GeometryUtils
    {
        static GeometryUtils()
        {
            LicenseManager.Validate(typeof(GeometryUtils));
        }

        // vlastni pouze, ne v revitu
        public static XYZ GetVectorFromAngle(double angle)
        {
            angle = MathUtils.ConvertDegreesToRadians(angle);
            XYZ axis = new XYZ(0, 1, 0);
            XYZ vector = new XYZ(1, 0, 0);

            vector = RotateVector(vector, axis, angle);
            return vector;
        }

        // z revitu vzato
        public static XYZ RotateVector(XYZ vector, XYZ axis, double angle)
        {
            var Y = axis.Normalize();
            var X = (Y.CrossProduct(vector)).Normalize();
            var Z = (X.CrossProduct(Y)).Normalize();
            var cs = Math.Cos(angle);
            var sn = Math.Sin(angle);
            var rx = X * cs + Z * sn;
            XYZ ry = Y;
            var rz = Z * cs - X * sn;

            return rx * vector.DotProduct(X) + ry * vector.DotProduct(Y) + rz * vector.DotProduct(Z);
        }

        /// <summary>
        /// Not normalized, so its length is the distance between the points.
        /// </summary>
        public static XYZ GetDotVector(XYZ startPoint, XYZ endPoint)
        {
            XYZ offsetVector = endPoint - startPoint;
            return offsetVector;
        }

        /// <summary>
        /// The radius is 1 in internal units, i.e. 304.8 mm. The full circle lies in the view's
        /// plane through centerPoint and is drawn as a detail curve in the active view.
        /// </summary>
        public static void CreateCircle(XYZ centerPoint)
        {
            Document doc = Context.ActiveDocument;
            View view = Context.ActiveView;
            XYZ normal2 = view.ViewDirection;
            XYZ center = new XYZ(centerPoint.X, centerPoint.Y, centerPoint.Z);
            double radius = 1;
            Plane geomPlane = Plane.CreateByNormalAndOrigin(normal2, centerPoint);
            Autodesk.Revit.DB.Arc geomArc = Autodesk.Revit.DB.Arc.Create(geomPlane, radius, 0, 2 * Math.PI);
            Autodesk.Revit.DB.DetailCurve modelArc = doc.Create.NewDetailCurve(view, geomArc);
        }

        /// <summary>
        /// Returns null for coincident points, because Line.CreateBound rejects a zero-length line.
        /// Callers must handle null.
        /// </summary>
        public static DetailCurve CreateLine(XYZ startPoint, XYZ endPoint)
        {
            Document doc = Context.ActiveDocument;
            View view = Context.ActiveView;

            if (startPoint.IsAlmostEqualTo(endPoint))
            {
                return null;
            }
            else
            {
                Line geomLine = Line.CreateBound(startPoint, endPoint);

                DetailCurve modelCurve = doc.Create.NewDetailCurve(view, geomLine);
                return modelCurve;
            }
        }

        /// <summary>
        /// The ratio scales the vector, e.g. 0.5 with GetDotVector(a, b) gives the midpoint of a
        /// and b.
        /// </summary>
        public static XYZ GetPointAtDistance(XYZ startPoint, XYZ vector, double distanceRatio)
        {
            XYZ point = startPoint + vector * distanceRatio;
            return point;
        }
    }
}
