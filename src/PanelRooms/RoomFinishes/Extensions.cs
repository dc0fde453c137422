using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitTools.Common;


namespace RevitTools.PanelRooms.RoomFinishes
{
    /// <summary>
    /// Geometry and material helpers for room finishes. Lengths arrive in Revit internal feet;
    /// 304.8 converts feet to millimetres.
    /// </summary>
    public static class Extensions
    {
        #region List<RoomObject>

        /// <summary>
        /// Collects layer materials in layer order. Returns null as soon as one element is not
        /// exactly of type, discarding what was gathered. Only Wall, FloorType, RoofType and
        /// CeilingType are handled.
        /// </summary>
        public static List<Material> GetMaterials(this List<RoomObject> roomObjects, Type type)
        {
            var m = new List<Material>();

            foreach (var roomObject in roomObjects)
            {
                var element = roomObject.Element;
                // Compares exact runtime types, so a subclass of type also returns null.
                if (element.GetType() != type) return null;

                Autodesk.Revit.DB.CompoundStructure compoundStructure;

                if (type == typeof(Wall)) compoundStructure = ((Wall)element).WallType.GetCompoundStructure();
                else if (type == typeof(FloorType)) compoundStructure = ((FloorType)element).GetCompoundStructure();
                else if (type == typeof(RoofType)) compoundStructure = ((RoofType)element).GetCompoundStructure();
                else if (type == typeof(CeilingType)) compoundStructure = ((CeilingType)element).GetCompoundStructure();
                else return null;

                if (compoundStructure != null)
                {
                    foreach (var layerIndex in compoundStructure.GetLayers().Select(layer => layer.LayerId))
                    {
                        // "as Material" gives null when the id is not a material, so the list can
                        // hold nulls.
                        m.Add(element.Document.GetElement(compoundStructure.GetMaterialId(layerIndex)) as Material);
                    }
                }
            }

            return m;
        }

        /// <summary>
        /// Returns the first object whose element id matches, or null for a null or empty list.
        /// </summary>
        public static RoomObject Contains(this List<RoomObject> roomObjects, ElementId idElement)
        {
            if (roomObjects == null || roomObjects.Count == 0) return null;

            return roomObjects.Where(roomObject =>
                idElement.Equals(roomObject.Element.Id)).FirstOrDefault();
        }

        #endregion

        #region List<FaceContainer>

        /// <summary>
        /// Matching goes through FaceContainer.IsEqual, which compares hash codes.
        /// </summary>
        public static bool Contains(this List<FaceContainer> faces, Face faceToSearch)
        {
            if (faces == null || faces.Count == 0) return false;

            return faces.Where(face => face.IsEqual(faceToSearch)).Any();
        }

        #endregion

        #region List<ReferencePackage>

        /// <summary>
        /// Matches on element id only, so any reference to the same element counts as contained.
        /// </summary>
        public static bool Contains(this List<ReferencePackage> packages, Reference referenceToSearch)
        {
            if (packages == null || packages.Count == 0) return false;

            return packages.Where(face => face.Element.Id.Equals(referenceToSearch.ElementId)).Any();
        }

        #endregion

        #region Reference

        /// <summary>
        /// Resolves against Service.Document, so the reference must belong to that document.
        /// </summary>
        public static Face GetFace(this Reference reference)
        {
            Document doc = Service.Document;

            var element = doc.GetElement(reference.ElementId);

            return element.GetGeometryObjectFromReference(reference) as Face;
        }

        #endregion

        #region BoundarySegment

        public static Wall GetWall(this BoundarySegment boundarySegment)
        {
            Document doc = Service.Document;

            var wallId = boundarySegment.ElementId;
            Element wall = doc.GetElement(wallId);

            if (wall is Wall) return (Wall)wall;

            return null;
        }

        #endregion

        #region Document

        /// <summary>
        /// First non-template, non-perspective 3D view that cannot be printed, or null when there
        /// is none.
        /// </summary>
        public static View3D GetView3D(this Document document)
        {
            return new FilteredElementCollector(document)
                .OfClass(typeof(View3D))
                .Cast<View3D>()
                .Where(v => v.IsTemplate == false)
                .Where(v => v.CanBePrinted == false)
                .Where(v => v.IsPerspective == false)
                .FirstOrDefault();

        }

        #endregion

        #region Room

        /// <summary>
        /// Plan extent of the model bounding box in millimetres, Z dropped. For example, 10 ft
        /// becomes 3048.
        /// </summary>
        public static BoundingBoxUV GetUVBoundingBox(this Room room)
        {
            var XYZBoundingBox = room.get_BoundingBox(view: null);

            return new BoundingBoxUV(
                    XYZBoundingBox.Min.X * 304.8,
                    XYZBoundingBox.Min.Y * 304.8,
                    XYZBoundingBox.Max.X * 304.8,
                    XYZBoundingBox.Max.Y * 304.8
                    );
        }

        #endregion

        #region BoundarySegment

        /// <summary>
        /// With a bounding wall, returns the wall normal turned to within 45 degrees of the flipped
        /// segment direction. Otherwise nudges an end point and tests which side lies in the room.
        /// Returns null when neither point is inside.
        /// </summary>
        public static XYZ GetNormalToRoom(this BoundarySegment boundarySegment, Room room)
        {
            var curve = boundarySegment.GetCurve();
            Wall wall = boundarySegment.GetWall();
            var normal = curve.GetNormal().Negate();

            if (wall != null)
            {
                XYZ xyzWall;

                if (wall.Location is LocationCurve) xyzWall = new LogicalWall(wall).LocationCurve.GetNormal();
                else xyzWall = wall.Orientation;

                if (xyzWall.CalculateAngle(normal) > Math.PI / 4)
                        xyzWall = xyzWall.Negate();

                return xyzWall;
            }

            var startPoint = curve.GetEndPoint(0);
            var endPoint = curve.GetEndPoint(1);

            if(normal.IsMatch(XYZ.BasisZ) == false)
            {
                var maxParam = curve.GetNormal().CalculateMaxParameter();

                if (maxParam > normal.CalculateMaxParameter())
                    startPoint = startPoint.GetPoint(normal, curve.Length * 0.01 / 304.8);
                else
                    endPoint = endPoint.GetPoint(normal, curve.Length * 0.01 / 304.8);
            }
            else
            {
                startPoint = startPoint.GetPoint(normal, curve.Length * 0.01 / 304.8);
            }

            if(room.IsPointInRoom(startPoint.ConvertToUV()))
            {
                return normal.Negate();
            }
            else if (room.IsPointInRoom(endPoint.ConvertToUV()))
            {
                return normal;
            }

            // XYZ is a class, so default here is null and callers must allow for it.
            return default;
        }

        #endregion

        #region XYZ

        /// <summary>
        /// Returns startPoint plus vector scaled by distanceRatio; (0,0,0), (1,0,0) and 2 give
        /// (2,0,0).
        /// </summary>
        public static XYZ GetPoint(this XYZ startPoint, XYZ vector, double distanceRatio)
        {
            return new XYZ(
                                startPoint.X + vector.X * distanceRatio,
                                startPoint.Y + vector.Y * distanceRatio,
                                startPoint.Z + vector.Z * distanceRatio
                                );
        }

        public static XYZ GetCenter(this XYZ startPoint, XYZ endPoint)
        {
            XYZ point = default;

            Case.Create<bool>
                (Tuple.Create<bool, Action>
                    (
                     startPoint.CalculateDistance(endPoint).IsAlmostZero(),
                     () => point = (startPoint.X + endPoint.X) / 2 * startPoint.X.GetDirectionForValue() * XYZ.BasisX +
                                  (startPoint.Y + endPoint.Y) / 2 * endPoint.Y.GetDirectionForValue() * XYZ.BasisY +
                                  (startPoint.Z + endPoint.Z) / 2 * endPoint.Z.GetDirectionForValue() * XYZ.BasisZ
                    )
                 )
                .Case
                (Tuple.Create<bool, Action>
                    (startPoint.X.IsAlmostZero(),
                     () => point = (startPoint.Y + endPoint.Y) / 2 * startPoint.Y.GetDirectionForValue() * XYZ.BasisY +
                                  (startPoint.Z + endPoint.Z) / 2 * endPoint.Z.GetDirectionForValue() * XYZ.BasisZ
                    )
                 )
                 .Case
                 (Tuple.Create<bool, Action>
                     (startPoint.Y.IsAlmostZero(),
                     () => point = (startPoint.X + endPoint.X) / 2 * startPoint.X.GetDirectionForValue() * XYZ.BasisX +
                                  (startPoint.Z + endPoint.Z) / 2 * endPoint.Z.GetDirectionForValue() * XYZ.BasisZ
                     )
                 )
                 .Case
                 (Tuple.Create<bool, Action>
                     (startPoint.Z.IsAlmostZero(),
                     () => point = (startPoint.X + endPoint.X) / 2 * startPoint.X.GetDirectionForValue() * XYZ.BasisX +
                                  ((startPoint.Y + endPoint.Y) / 2) * endPoint.Y.GetDirectionForValue() * XYZ.BasisY
                     )
                 )
                .Case
                (Tuple.Create<bool, Action>
                    (true,
                      () => point = (startPoint.X + endPoint.X) / 2 * startPoint.X.GetDirectionForValue() * XYZ.BasisX +
                                 ((startPoint.Y + endPoint.Y) / 2) * endPoint.Y.GetDirectionForValue() * XYZ.BasisY +
                                 (startPoint.Z + endPoint.Z) / 2 * endPoint.Z.GetDirectionForValue() * XYZ.BasisZ
                     )
                 )
                 .End();

            return point;
        }

        /// <summary>
        /// Builds a direction from absolute coordinate differences signed by GetDirectionForValue,
        /// not a true curve normal.
        /// </summary>
        public static XYZ GetNormal(this Curve curve)
        {
            var p = curve.GetEndPoint(0);
            var p1 = curve.GetEndPoint(1);

            var xDif = Math.Abs(p.X - p1.X);
            var yDif = Math.Abs(p.Y - p1.Y);

            // Ratio of the change in X+Y to the sum of all plan coordinates. A segment from (0,10)
            // to (10,0) gives 0 and so XYZ.Zero. A zero denominator gives NaN, which returns
            // XYZ.Zero, or infinity, which continues.
            var ngtv = Math.Abs(p.X + p.Y - p1.X - p1.Y) / (p.X + p.Y + p1.X + p1.Y);

            if (ngtv > 0.001)
            {
                var y = yDif * p1.Y.GetDirectionForValue();
                var x = xDif * p1.X.GetDirectionForValue();

                // Components under 0.001 are snapped to zero so nearly axis-aligned segments give
                // clean axis directions.
                if (Math.Abs(y) < 0.001) y = 0;
                if (Math.Abs(x) < 0.001) x = 0;

                return new XYZ(x, y, p.Z.GetDirectionForValue());
            }

            return XYZ.Zero;
        }

        #endregion

        #region List<string>

        /// <summary>
        /// Joins values with separator and no trailing separator; ["2.7","3.1"] with ";" gives
        /// "2.7;3.1". An empty list returns null, not "".
        /// </summary>
        public static string BuildResultString(this List<string> values, string separator)
        {
            string result = null;

            for (int i = 0; i < values.Count; i++)
            {
                result += values[i];

                if (i != values.Count - 1) result += separator;
            }

            return result;
        }

        #endregion

        #region XYZ

        /// <summary>
        /// Drops Z; the result is a plan point suitable for Room.IsPointInRoom.
        /// </summary>
        public static UV ConvertToUV(this XYZ point)
        {
            return new UV(point.X, point.Y);
        }

        #endregion

        #region Document

        /// <summary>
        /// First 3D view family type in the document, or null when there is none.
        /// </summary>
        public static ViewFamilyType GetViewFamilyType(this Document document)
        {
            return new FilteredElementCollector(document)
                    .OfClass(typeof(ViewFamilyType))
                    .Cast<ViewFamilyType>()
                    .Where(_ => _.ViewFamily == ViewFamily.ThreeDimensional)
                    .FirstOrDefault();
        }

        #endregion

        #region List<FaceContainer>

        /// <summary>
        /// Sum in Revit square feet; near-zero totals are returned as exactly 0.
        /// </summary>
        public static double CalculateArea(this List<FaceContainer> faces)
        {
            var result = faces.Sum(_ => _.Face.Area);
            if (result.IsAlmostZero()) return 0;
            return result;
        }

        #endregion

        #region BoundingBoxUV

        /// <summary>
        /// Box sides are in millimetres and 92903.04 is 304.8 squared, so the result is square feet
        /// rounded to 2 places. A 3048 by 3048 box gives 100.
        /// </summary>
        public static double CalculateArea(this BoundingBoxUV uvBox)
        {
            var min = uvBox.Min;
            var max = uvBox.Max;

            var area = Math.Round(Math.Abs(max.U - min.U) * Math.Abs(max.V - min.V) / 9.290304e+4,2);

            if (area.IsAlmostZero()) return default;
            return area;
        }

        #endregion

        #region Room

        /// <summary>
        /// Tests the plan point at the height of the room's location point.
        /// </summary>
        public static bool IsPointInRoom(this Room room, UV point)
        {
            return room.IsPointInRoom(new XYZ(point.U, point.V, ((LocationPoint)room.Location).Point.Z));
        }

        #endregion

        #region Face

        public static Element GetMaterialElement(this Face face)
        {
            return Service.Document.GetElement(face.MaterialElementId);
        }

        /// <summary>
        /// The painted regions of the face whose boxes lie wholly in the box from min to max.
        /// </summary>
        public static List<FaceContainer> GetRegions(this Face face, UV min, UV max)
        {
            var analyzer = new UVIntersectionAnalyzer(new BoundingBoxUV(min.U, min.V, max.U, max.V));
            if (!face.HasRegions) return new List<FaceContainer>();
            return face.GetRegions().Where(region => analyzer.IsInside(region.GetBoundingBox()) == Inside.Whole)
                .Select(region => new FaceContainer(region)).ToList();
        }

        public static List<FaceContainer> GetRegions(this Face face, XYZ min, XYZ max)
        {
            return face.GetRegions(min.ConvertToUV(), max.ConvertToUV());
        }

        #endregion

        #region Ceiling

        /// <summary>
        /// Null when the type element is not a CeilingType.
        /// </summary>
        public static CeilingType GetCeilingType(this Ceiling ceiling)
        {
            return ceiling.Document.GetElement(ceiling.GetTypeId()) as CeilingType;
        }

        #endregion
    }
}
