// Stand-in for Revit's API (rooms and their boundaries, floors, curves and their intersections, model curves, text notes, ray casts, units), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Transform
    {
        public static Transform CreateTranslation(XYZ vector) { var t = Identity; t.Origin = vector; return t; }

        /// <summary>A rotation by the angle about the axis through the point (Rodrigues' formula).</summary>
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ point)
        {
            XYZ k = axis.Normalize();
            XYZ Rotate(XYZ v) => v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            var t = new Transform { BasisX = Rotate(XYZ.BasisX), BasisY = Rotate(XYZ.BasisY), BasisZ = Rotate(XYZ.BasisZ), Origin = XYZ.Zero };
            t.Origin = point - t.OfVector(point);
            return t;
        }
    }

    public enum SetComparisonResult { LeftEmpty = 2, RightEmpty = 4, BothEmpty = 6, Disjoint = 8, Overlap = 16, Subset = 32, Superset = 64, Equal = 128 }

    public partial class IntersectionResult
    {
        public XYZ XYZPoint { get; set; }
        public double Distance { get; set; }
    }

    public partial class IntersectionResultArray : IEnumerable<IntersectionResult>
    {
        internal readonly List<IntersectionResult> items = new List<IntersectionResult>();
        public int Size => items.Count;
        public IntersectionResult get_Item(int index) => items[index];
        public IEnumerator<IntersectionResult> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Curve
    {
        /// <summary>The intersection of two straight segments: Overlap (with the point where they cross), or Disjoint.</summary>
        public SetComparisonResult Intersect(Curve other, out IntersectionResultArray results)
        {
            results = new IntersectionResultArray();
            XYZ d1 = end - start, d2 = other.end - other.start, w = other.start - start;
            XYZ n = d1.CrossProduct(d2);
            double nn = n.DotProduct(n);
            if (nn < 1e-18)
            {
                // Parallel: they overlap when collinear and their spans along the line meet.
                double dd = d1.DotProduct(d1);
                if (w.CrossProduct(d1).GetLength() > 1e-6 * Math.Sqrt(dd))
                    return SetComparisonResult.Disjoint;
                double a = w.DotProduct(d1) / dd, b = (other.end - start).DotProduct(d1) / dd;
                return Math.Max(a, b) < -1e-9 || Math.Min(a, b) > 1 + 1e-9 ? SetComparisonResult.Disjoint : SetComparisonResult.Overlap;
            }
            double t = w.CrossProduct(d2).DotProduct(n) / nn;
            double u = w.CrossProduct(d1).DotProduct(n) / nn;
            XYZ p1 = start + d1 * t, p2 = other.start + d2 * u;
            if (t < -1e-9 || t > 1 + 1e-9 || u < -1e-9 || u > 1 + 1e-9 || p1.DistanceTo(p2) > 1e-6)
                return SetComparisonResult.Disjoint;
            results.items.Add(new IntersectionResult { XYZPoint = p1 });
            return SetComparisonResult.Overlap;
        }
    }

    public partial class CurveLoop : IEnumerable<Curve>
    {
        readonly List<Curve> curves = new List<Curve>();
        public static CurveLoop Create(IList<Curve> curves) { var loop = new CurveLoop(); loop.curves.AddRange(curves); return loop; }
        public void Append(Curve curve) => curves.Add(curve);
        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Face
    {
        /// <summary>The point's projection onto the face's plane; a face without one projects nothing.</summary>
        public virtual IntersectionResult Project(XYZ point) => null;
    }

    public partial class PlanarFace
    {
        public XYZ FaceNormal { get; set; } = XYZ.BasisZ;
        public override IntersectionResult Project(XYZ point)
        {
            double distance = (point - Origin).DotProduct(FaceNormal);
            return new IntersectionResult { XYZPoint = point - FaceNormal * distance, Distance = Math.Abs(distance) };
        }
    }

    public partial class Reference
    {
        /// <summary>Stand-in only: the face the reference points at.</summary>
        public GeometryObject GeometryObject { get; set; }
    }

    public partial class Location
    {
        public virtual bool Move(XYZ translation) => false;
    }

    public partial class LocationPoint
    {
        public override bool Move(XYZ translation) { Point = Point + translation; return true; }
    }

    public partial class Element
    {
        public GeometryObject GetGeometryObjectFromReference(Reference reference) => reference.GeometryObject;
    }

    public enum FindReferenceTarget { Element, Mesh, Edge, Curve, Face, All }

    /// <summary>With a filter: casts rays against the bounding boxes of the elements it passes and the view shows.</summary>
    public partial class ReferenceIntersector
    {
        readonly ElementFilter filter;
        /// <summary>
        /// The target argument is ignored in this stub, unlike Revit, which limits hits to the kind
        /// of reference the FindReferenceTarget names.
        /// </summary>
        public ReferenceIntersector(ElementFilter filter, FindReferenceTarget target, View3D view) : this(view) { this.filter = filter; }

        public IList<ReferenceWithContext> Find(XYZ origin, XYZ direction)
        {
            var hits = new List<ReferenceWithContext>();
            foreach (var element in view.Document.Elements.Where(e => filter.PassesFilter(e) && !view.IsHidden(e.Id)))
            {
                var box = element.get_BoundingBox(null);
                if (box == null)
                    continue;
                double near = 0, far = double.MaxValue;
                bool Slab(double o, double d, double min, double max)
                {
                    if (Math.Abs(d) < 1e-12)
                        return o >= min - 1e-9 && o <= max + 1e-9;
                    double t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    return near <= far;
                }
                if (Slab(origin.X, direction.X, box.Min.X, box.Max.X) && Slab(origin.Y, direction.Y, box.Min.Y, box.Max.Y) && Slab(origin.Z, direction.Z, box.Min.Z, box.Max.Z))
                    hits.Add(new ReferenceWithContext(new Reference(element), near * direction.GetLength()));
            }
            return hits.OrderBy(h => h.Proximity).ToList();
        }
    }

    public partial class Instance
    {
        /// <summary>Stand-in only: the instance's placement.</summary>
        public Transform Transform { get; set; } = Transform.Identity;
        public Transform GetTransform() => Transform;
    }

    public partial class FamilyInstance
    {
        public Reference HostFace { get; set; }
    }

    public partial class Ceiling : HostObject { }

    public partial class RoofBase : HostObject { }

    /// <summary>A floor: its profile, its level and its height above the level (its top).</summary>
    public partial class Floor
    {
        public IList<CurveLoop> Profile { get; set; } = new List<CurveLoop>();
        public FloorType FloorType => Document?.GetElement(GetTypeId()) as FloorType;

        public static Floor Create(Document document, IList<CurveLoop> profile, ElementId floorTypeId, ElementId levelId)
        {
            document.CheckModifiable();
            var floor = document.AddElement(new Floor { Profile = profile, LevelId = levelId, Category = new Category(BuiltInCategory.OST_Floors, "Floors") });
            floor.TypeId = floorTypeId;
            floor.AddParameter(new Parameter(new Definition("Height Offset From Level", BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM), StorageType.Double, 0.0));
            floor.AddParameter(new Parameter(new Definition("Comments", BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS), StorageType.String, ""));
            floor.AddParameter(new Parameter(new Definition("Mark", BuiltInParameter.ALL_MODEL_MARK), StorageType.String, ""));
            return floor;
        }

        /// <summary>The box of the profile, from the type's thickness below the floor's top up to it.</summary>
        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            if (BoundingBox != null || Profile.Count == 0)
                return BoundingBox;
            var points = Profile.SelectMany(loop => loop.Select(c => c.GetEndPoint(0))).ToList();
            double top = ((Document?.GetElement(LevelId) as Level)?.Elevation ?? 0) + (get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM)?.AsDouble() ?? 0);
            double thickness = FloorType?.Thickness ?? 0;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), top - thickness),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), top)
            };
        }
    }

    public partial class HostObjAttributes : ElementType { }

    public partial class FloorType : HostObjAttributes
    {
        /// <summary>Stand-in only: the thickness of the type's layers.</summary>
        public double Thickness { get; set; }
    }

    /// <summary>Not in Revit's public API, but named by the opening dialog: a soffit host.</summary>
    public partial class Soffit : HostObject { }

    public partial class ModelCurve : CurveElement
    {
        public SketchPlane SketchPlane { get; set; }
    }

    public static partial class JoinGeometryUtils
    {
        public static ICollection<ElementId> GetJoinedElements(Document document, Element element) =>
            document.Joins.Where(j => j.cutting == element.Id || j.cut == element.Id).Select(j => j.cutting == element.Id ? j.cut : j.cutting).ToList();
    }

    public partial class SpatialElementBoundaryOptions { }

    public partial class BoundarySegment
    {
        readonly Curve curve;
        public BoundarySegment(Curve curve, ElementId elementId) { this.curve = curve; ElementId = elementId; }
        public ElementId ElementId { get; }
        public Curve GetCurve() => curve;
    }

    public partial class SpatialElement
    {
        /// <summary>Stand-in only: the boundary loops, the outer one first.</summary>
        public List<IList<BoundarySegment>> Boundary { get; set; } = new List<IList<BoundarySegment>>();

        /// <summary>
        /// The options argument is ignored in this stub, unlike Revit, where they choose which
        /// boundary location the segments follow.
        /// </summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options) => Boundary.ToList();

        /// <summary>The outer loop's area less the inner loops' (shoelace formula over the segments' starts).</summary>
        public double Area => Boundary.Select((loop, i) => (i == 0 ? 1 : -1) * PlanArea(loop.Select(s => s.GetCurve().GetEndPoint(0)).ToList())).Sum();

        static double PlanArea(IList<XYZ> points) =>
            Math.Abs(points.Select((a, i) => a.X * points[(i + 1) % points.Count].Y - points[(i + 1) % points.Count].X * a.Y).Sum()) / 2;

        /// <summary>Whether the point lies inside the outer loop in plan (ray crossing).</summary>
        internal bool ContainsInPlan(XYZ point)
        {
            if (Boundary.Count == 0)
                return false;
            var pts = Boundary[0].Select(s => s.GetCurve().GetEndPoint(0)).ToList();
            bool inside = false;
            for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
                if ((pts[i].Y > point.Y) != (pts[j].Y > point.Y)
                    && point.X < (pts[j].X - pts[i].X) * (point.Y - pts[i].Y) / (pts[j].Y - pts[i].Y) + pts[i].X)
                    inside = !inside;
            return inside;
        }
    }

    public partial class Definition
    {
        /// <summary>The parameter type a shared parameter file's data type names (TEXT, INTEGER, YESNO, NUMBER, LENGTH...); Invalid for another.</summary>
        internal static ParameterType ParameterTypeOf(ForgeTypeId dataType)
        {
            string type = (dataType?.TypeId ?? "").ToLowerInvariant();
            var names = new[] { ("text", ParameterType.Text), ("yesno", ParameterType.YesNo), ("int", ParameterType.Integer), ("length", ParameterType.Length),
                ("area", ParameterType.Area), ("volume", ParameterType.Volume), ("angle", ParameterType.Angle), ("number", ParameterType.Number) };
            return names.Where(n => type.Contains(n.Item1)).Select(n => n.Item2).DefaultIfEmpty(ParameterType.Invalid).First();
        }

        /// <summary>How the values of a parameter of this data type are stored: text, integers or numbers.</summary>
        internal StorageType StorageType
        {
            get
            {
                var type = ParameterTypeOf(GetDataType());
                return type == ParameterType.Text ? StorageType.String
                    : type == ParameterType.Integer || type == ParameterType.YesNo ? StorageType.Integer
                    : StorageType.Double;
            }
        }
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId SquareMeters { get; } = new ForgeTypeId("autodesk.unit.unit:squareMeters-1.0.1");
        public static ForgeTypeId SquareFeet { get; } = new ForgeTypeId("autodesk.unit.unit:squareFeet-1.0.1");
    }

    /// <summary>Converts between feet (square feet for areas) and the units named.</summary>
    public static partial class UnitUtils
    {
        static double Factor(ForgeTypeId unit)
        {
            if (unit == UnitTypeId.Meters) return 0.3048;
            if (unit == UnitTypeId.Centimeters) return 30.48;
            if (unit == UnitTypeId.Millimeters) return 304.8;
            if (unit == UnitTypeId.SquareMeters) return 0.3048 * 0.3048;
            // Any unit not listed gets factor 1 and passes through unconverted in this stub,
            // unlike Revit, which converts every unit it defines, such as inches.
            return 1;
        }
        public static double ConvertFromInternalUnits(double value, ForgeTypeId unit) => value * Factor(unit);
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room
    {
        /// <summary>The room's base above its level.</summary>
        public double BaseOffset { get; set; }

        /// <summary>Inside in plan, and at or above the room's level.</summary>
        public bool IsPointInRoom(XYZ point)
        {
            double elevation = (Document?.GetElement(LevelId) as Level)?.Elevation ?? double.MinValue;
            // Only the floor of the check is tested, against the level's elevation without
            // BaseOffset, unlike Revit, which tests the room's whole volume up to its upper limit.
            return point.Z >= elevation - 1e-9 && ContainsInPlan(point);
        }
    }

    public partial class SpatialElementTag : Element { }

    public partial class RoomTag : SpatialElementTag
    {
        public Room Room { get; set; }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class FieldBuilder
    {
        /// <summary>
        /// The unit type is ignored and nothing is recorded on the field in this stub, unlike
        /// Revit, which stores it with the field.
        /// </summary>
        public FieldBuilder SetUnitType(UnitType unitType) => this;
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        public ModelCurve NewModelCurve(Curve curve, SketchPlane sketchPlane)
        {
            document.CheckModifiable();
            return document.AddElement(new ModelCurve { GeometryCurve = curve, SketchPlane = sketchPlane, Category = new Category(BuiltInCategory.OST_Lines, "Lines") });
        }
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public partial class UIDocument
    {
        /// <summary>
        /// Only the active view is returned in this stub, unlike Revit, which returns every open
        /// view.
        /// </summary>
        public IList<UIView> GetOpenUIViews() => Document.ActiveView == null ? new List<UIView>() : new List<UIView> { new UIView(Document.ActiveView.Id) };
    }

    public partial class UIView
    {
        internal UIView(ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
        /// <summary>
        /// Empty in this stub, unlike Revit, where the view is zoomed to show all its elements.
        /// </summary>
        public void ZoomToFit() { }
    }
}

namespace Autodesk.Windows
{
    public static partial class ComponentManager
    {
        public static IntPtr ApplicationWindow { get; set; } = IntPtr.Zero;
    }
}
