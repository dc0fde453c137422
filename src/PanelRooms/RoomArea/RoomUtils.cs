using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomArea
{
    public class RoomUtils
    {
        /// <summary>
        /// Intersects the unbounded lines through both curves' endpoints in plan, ignoring Z, then
        /// checks that the point lies on both segments within about 1e-4. Example: (0,0)–(2,2) and
        /// (0,2)–(2,0) give denominator −8 and point (1,1).
        /// </summary>
        public static bool LineIntersection(Autodesk.Revit.DB.Curve line1, Autodesk.Revit.DB.Curve line2, out XYZ interesctionPoint)
        {
            XYZ endPoint = line1.GetEndPoint(0);
            XYZ endPoint2 = line1.GetEndPoint(1);
            XYZ endPoint3 = line2.GetEndPoint(0);
            XYZ endPoint4 = line2.GetEndPoint(1);
            double x = endPoint.X - endPoint2.X;
            double y = endPoint.Y - endPoint2.Y;
            double x2 = endPoint3.X - endPoint4.X;
            double y2 = endPoint3.Y - endPoint4.Y;
            // Cross product of the two plan directions. It is 0 for parallel lines, which have
            // no single intersection point.
            double denominator = x * y2 - y * x2;
            if (denominator == 0.0)
            {
                interesctionPoint = new XYZ(0.0, 0.0, 0.0);
                return false;
            }
            // Scratch vector holding each segment's endpoint cross product in X and Y. Z is
            // unused.
            XYZ xyz = new XYZ(endPoint.X * endPoint2.Y - endPoint.Y * endPoint2.X, endPoint3.X * endPoint4.Y - endPoint3.Y * endPoint4.X, 0.0);
            interesctionPoint = new XYZ((xyz.X * x2 - x * xyz.Y) / denominator, (xyz.X * y2 - y * xyz.Y) / denominator, 0.0);
            double tolerance = 0.0001;
            // Each segment, pushed out by 1e-4 at both ends, must touch a short diagonal line
            // centred on the point.
            return Line.CreateBound(new XYZ(endPoint.X - tolerance, endPoint.Y - tolerance, 0.0), new XYZ(endPoint2.X + tolerance, endPoint2.Y + tolerance, 0.0)).Intersect(Line.CreateBound(new XYZ(interesctionPoint.X - tolerance, interesctionPoint.Y - tolerance, 0.0), new XYZ(interesctionPoint.X + tolerance, interesctionPoint.Y + tolerance, 0.0)), out IntersectionResultArray _) != SetComparisonResult.Disjoint && Line.CreateBound(new XYZ(endPoint3.X - tolerance, endPoint3.Y - tolerance, 0.0), new XYZ(endPoint4.X + tolerance, endPoint4.Y + tolerance, 0.0)).Intersect(Line.CreateBound(new XYZ(interesctionPoint.X - tolerance, interesctionPoint.Y - tolerance, 0.0), new XYZ(interesctionPoint.X + tolerance, interesctionPoint.Y + tolerance, 0.0)), out IntersectionResultArray _) != SetComparisonResult.Disjoint;
        }

        /// <summary>
        /// True at the first boundary model curve that meets the curve in plan and whose 3D
        /// copy, lengthened by 0.1 at both ends, also meets the curve's copy lengthened alike.
        /// </summary>
        public static bool IntersectRoom(Room room, Autodesk.Revit.DB.Curve curve, out XYZ intersectionPoint, double Z, Autodesk.Revit.DB.Document document)
        {
            // Stays at the origin for a room without boundaries. Otherwise it holds the last plan
            // intersection computed, even when false is returned.
            intersectionPoint = new XYZ(0.0, 0.0, 0.0);
            ReferenceArray referenceArray = new ReferenceArray();
            IList<IList<BoundarySegment>> loops = room.GetBoundarySegments(new SpatialElementBoundaryOptions());
            bool result;
            if (loops == null || loops.Count == 0)
            {
                result = false;
            }
            else
            {
                foreach (IList<BoundarySegment> loop in loops)
                {
                    foreach (BoundarySegment boundarySegment in loop)
                    {
                        ElementId elementId = boundarySegment.ElementId;
                        Element element = document.GetElement(elementId);
                        if (element is Wall)
                        {
                            Wall wall = element as Wall;
                            referenceArray.Append(new Reference(wall));
                        }
                        else
                        {
                            if (element is ModelCurve)
                            {
                                referenceArray.Append(new Reference(element));
                            }
                            else
                            {
                                // A boundary element in the "Линии суперфасада" category pulls in
                                // every curve element of that category in the document, not only
                                // itself.
                                if (element != null && element.Category.Name == "Линии суперфасада")
                                {
                                    foreach (Element curveElement in new FilteredElementCollector(document).OfClass(typeof(CurveElement)).ToElements())
                                    {
                                        if (curveElement.Category.Name == "Линии суперфасада")
                                        {
                                            referenceArray.Append(new Reference(curveElement));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (Reference reference in referenceArray)
                {
                    ModelCurve modelCurve = document.GetElement(reference) as ModelCurve;
                    if (modelCurve == null)
                    {
                        continue;
                    }
                    Autodesk.Revit.DB.Curve geometryCurve = modelCurve.GeometryCurve;
                    XYZ endPoint = curve.GetEndPoint(0);
                    XYZ endPoint2 = curve.GetEndPoint(1);
                    XYZ endPoint3 = geometryCurve.GetEndPoint(0);
                    XYZ endPoint4 = geometryCurve.GetEndPoint(1);
                    if (RoomUtils.LineIntersection(curve, geometryCurve, out intersectionPoint))
                    {
                        // Lower Z goes to the first endpoint and higher Z to the second, so the
                        // lengthened line spans the full height range.
                        XYZ curveLow = new XYZ(endPoint.X, endPoint.Y, Math.Min(endPoint.Z, endPoint2.Z));
                        XYZ curveHigh = new XYZ(endPoint2.X, endPoint2.Y, Math.Max(endPoint.Z, endPoint2.Z));
                        Transform curveExtension = Transform.CreateTranslation(new XYZ(0.0, 0.0, 0.1));
                        Line lengthenedCurve = Line.CreateBound(curveLow.Subtract(curveHigh.Subtract(curveLow).Normalize().Multiply(curveExtension.Origin.Z)), curveHigh.Add(curveHigh.Subtract(curveLow).Normalize().Multiply(curveExtension.Origin.Z)));
                        XYZ boundaryLow = new XYZ(endPoint3.X, endPoint3.Y, Math.Min(endPoint3.Z, endPoint4.Z));
                        XYZ boundaryHigh = new XYZ(endPoint4.X, endPoint4.Y, Math.Max(endPoint3.Z, endPoint4.Z));
                        Transform boundaryExtension = Transform.CreateTranslation(new XYZ(0.0, 0.0, 0.1));
                        Line lengthenedBoundary = Line.CreateBound(boundaryLow.Subtract(boundaryHigh.Subtract(boundaryLow).Normalize().Multiply(boundaryExtension.Origin.Z)), boundaryHigh.Add(boundaryHigh.Subtract(boundaryLow).Normalize().Multiply(boundaryExtension.Origin.Z)));
                        if (lengthenedCurve.Intersect(lengthenedBoundary, out IntersectionResultArray _) != SetComparisonResult.Disjoint)
                        {
                            return true;
                        }
                    }
                }

                result = false;
            }

            return result;
        }
    }
}
