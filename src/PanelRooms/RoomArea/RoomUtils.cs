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
            double num = x * y2 - y * x2;
            if (num == 0.0)
            {
                interesctionPoint = new XYZ(0.0, 0.0, 0.0);
                return false;
            }
            // Scratch vector holding each segment's endpoint cross product in X and Y. Z is
            // unused.
            XYZ xyz = new XYZ(endPoint.X * endPoint2.Y - endPoint.Y * endPoint2.X, endPoint3.X * endPoint4.Y - endPoint3.Y * endPoint4.X, 0.0);
            interesctionPoint = new XYZ((xyz.X * x2 - x * xyz.Y) / num, (xyz.X * y2 - y * xyz.Y) / num, 0.0);
            double num3 = 0.0001;
            // Each segment, pushed out by 1e-4 at both ends, must touch a short diagonal line
            // centred on the point.
            return Line.CreateBound(new XYZ(endPoint.X - num3, endPoint.Y - num3, 0.0), new XYZ(endPoint2.X + num3, endPoint2.Y + num3, 0.0)).Intersect(Line.CreateBound(new XYZ(interesctionPoint.X - num3, interesctionPoint.Y - num3, 0.0), new XYZ(interesctionPoint.X + num3, interesctionPoint.Y + num3, 0.0)), out IntersectionResultArray _) != SetComparisonResult.Disjoint && Line.CreateBound(new XYZ(endPoint3.X - num3, endPoint3.Y - num3, 0.0), new XYZ(endPoint4.X + num3, endPoint4.Y + num3, 0.0)).Intersect(Line.CreateBound(new XYZ(interesctionPoint.X - num3, interesctionPoint.Y - num3, 0.0), new XYZ(interesctionPoint.X + num3, interesctionPoint.Y + num3, 0.0)), out IntersectionResultArray _) != SetComparisonResult.Disjoint;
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
            IList<IList<BoundarySegment>> list = room.GetBoundarySegments(new SpatialElementBoundaryOptions());
            bool result;
            if (list == null || list.Count == 0)
            {
                result = false;
            }
            else
            {
                foreach (IList<BoundarySegment> list2 in list)
                {
                    foreach (BoundarySegment boundarySegment in list2)
                    {
                        ElementId elementId = boundarySegment.ElementId;
                        Element element = document.GetElement(elementId);
                        bool flag = element is Wall;
                        if (flag)
                        {
                            Wall wall = element as Wall;
                            referenceArray.Append(new Reference(wall));
                        }
                        else
                        {
                            bool flag2 = element is ModelCurve;
                            if (flag2)
                            {
                                referenceArray.Append(new Reference(element));
                            }
                            else
                            {
                                // A boundary element in the "Линии суперфасада" category pulls in
                                // every curve element of that category in the document, not only
                                // itself.
                                bool flag3 = element != null && element.Category.Name == "Линии суперфасада";
                                if (flag3)
                                {
                                    foreach (Element element2 in new FilteredElementCollector(document).OfClass(typeof(CurveElement)).ToElements())
                                    {
                                        bool flag4 = element2.Category.Name == "Линии суперфасада";
                                        if (flag4)
                                        {
                                            referenceArray.Append(new Reference(element2));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                foreach (object obj in referenceArray)
                {
                    Reference reference = (Reference)obj;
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
                    bool flag5 = RoomUtils.LineIntersection(curve, geometryCurve, out intersectionPoint);
                    if (flag5)
                    {
                        // Lower Z goes to the first endpoint and higher Z to the second, so the
                        // lengthened line spans the full height range.
                        XYZ xyz3 = new XYZ(endPoint.X, endPoint.Y, Math.Min(endPoint.Z, endPoint2.Z));
                        XYZ xyz4 = new XYZ(endPoint2.X, endPoint2.Y, Math.Max(endPoint.Z, endPoint2.Z));
                        Transform transform = Transform.CreateTranslation(new XYZ(0.0, 0.0, 0.1));
                        Line line = Line.CreateBound(xyz3.Subtract(xyz4.Subtract(xyz3).Normalize().Multiply(transform.Origin.Z)), xyz4.Add(xyz4.Subtract(xyz3).Normalize().Multiply(transform.Origin.Z)));
                        XYZ xyz5 = new XYZ(endPoint3.X, endPoint3.Y, Math.Min(endPoint3.Z, endPoint4.Z));
                        XYZ xyz6 = new XYZ(endPoint4.X, endPoint4.Y, Math.Max(endPoint3.Z, endPoint4.Z));
                        Transform transform2 = Transform.CreateTranslation(new XYZ(0.0, 0.0, 0.1));
                        Line line2 = Line.CreateBound(xyz5.Subtract(xyz6.Subtract(xyz5).Normalize().Multiply(transform2.Origin.Z)), xyz6.Add(xyz6.Subtract(xyz5).Normalize().Multiply(transform2.Origin.Z)));
                        bool flag6 = line.Intersect(line2, out IntersectionResultArray _) != SetComparisonResult.Disjoint;
                        if (flag6)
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
