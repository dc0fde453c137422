// Stand-in for Revit's API (rooms and their boundaries, floors, openings, curves, extensible storage, updaters, shared parameters), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public XYZ Add(XYZ other) => this + other;
        public XYZ Subtract(XYZ other) => this - other;
        public double DistanceTo(XYZ other) => (this - other).GetLength();
        public double DotProduct(XYZ other) => X * other.X + Y * other.Y + Z * other.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double AngleTo(XYZ other) => Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(other) / (GetLength() * other.GetLength()))));
        public static XYZ operator /(XYZ a, double d) => new XYZ(a.X / d, a.Y / d, a.Z / d);
    }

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

        public static Transform CreateRotation(XYZ axis, double angle) => CreateRotationAtPoint(axis, angle, XYZ.Zero);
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

    public abstract partial class GeometryObject { }

    /// <summary>A curve between two end points; only straight curves are computed.</summary>
    public abstract partial class Curve : GeometryObject
    {
        protected XYZ start, end;
        public XYZ GetEndPoint(int index) => index == 0 ? start : end;
        public double Length => start.DistanceTo(end);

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

    public partial class Line : Curve
    {
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line { start = endpoint1, end = endpoint2 };
        public XYZ Direction => (end - start).Normalize();
    }

    public partial class CurveLoop : IEnumerable<Curve>
    {
        readonly List<Curve> curves = new List<Curve>();
        public static CurveLoop Create(IList<Curve> curves) { var loop = new CurveLoop(); loop.curves.AddRange(curves); return loop; }
        public void Append(Curve curve) => curves.Add(curve);
        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A plane face: it projects a point onto its plane.</summary>
    public partial class Face : GeometryObject
    {
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ Normal { get; set; } = XYZ.BasisZ;
        public IntersectionResult Project(XYZ point)
        {
            double distance = (point - Origin).DotProduct(Normal);
            return new IntersectionResult { XYZPoint = point - Normal * distance, Distance = Math.Abs(distance) };
        }
    }

    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
        /// <summary>Stand-in only: the face the reference points at.</summary>
        public GeometryObject GeometryObject { get; set; }
    }

    public partial class ReferenceArray : IEnumerable
    {
        readonly List<Reference> items = new List<Reference>();
        public void Append(Reference reference) => items.Add(reference);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public abstract partial class Location
    {
        public abstract bool Move(XYZ translation);
    }

    public partial class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; set; }
        public override bool Move(XYZ translation) { Point = Point + translation; return true; }
    }

    public partial class Element
    {
        Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();

        public virtual Location Location { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public string UniqueId => Id.ToString();
        /// <summary>The view that owns a view-specific element (a text note, a tag).</summary>
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        /// <summary>Stand-in only: the box get_BoundingBox returns.</summary>
        public BoundingBoxXYZ BoundingBox { get; set; }
        public virtual BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

        public GeometryObject GetGeometryObjectFromReference(Reference reference) => reference.GeometryObject;

        public Entity GetEntity(Schema schema) => entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();
        public void SetEntity(Entity entity)
        {
            Document?.CheckModifiable();
            entities[entity.Schema.GUID] = entity;
        }

        public static ChangeType GetChangeTypeAny() => new ChangeType();

        /// <summary>The elements that depend on this one: the family instances it hosts.</summary>
        public IList<ElementId> GetDependentElements(ElementFilter filter) =>
            Document.Elements.OfType<FamilyInstance>().Where(e => e.Host == this && (filter == null || filter.PassesElement(e))).Select(e => e.Id).ToList();
    }

    public partial class Document
    {
        public Creation.Document Create => new Creation.Document(this);
        public ApplicationServices.Application Application { get; set; } = new ApplicationServices.Application();
        public DocumentSettings Settings { get; } = new DocumentSettings();
        public Element GetElement(Reference reference) => GetElement(reference?.ElementId);
        public BindingMap ParameterBindings => bindings ?? (bindings = new BindingMap(this));
        BindingMap bindings;
        internal readonly List<Tuple<ElementId, ElementId>> Joins = new List<Tuple<ElementId, ElementId>>();

        public bool IsFamilyDocument { get; set; }
        public ElementId GetDefaultElementTypeId(ElementTypeGroup group) =>
            Elements.OfType<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == ViewFamily.ThreeDimensional)?.Id ?? ElementId.InvalidElementId;
        public void Regenerate() { }

        public void Delete(ElementId id)
        {
            CheckModifiable();
            elements.Remove(id);
        }
    }

    public partial class FilteredElementCollector
    {
        /// <summary>The elements the view shows: model elements it does not hide, and its own.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            View view = document.GetElement(viewId) as View;
            elements = document.Elements.Where(e => !(e is View) && !view.IsHidden(e.Id)
                && (e.OwnerViewId == ElementId.InvalidElementId || e.OwnerViewId == viewId)).ToList();
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            elements = elements.Where(e => e.Category != null && e.Category.BuiltInCategory == category);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            elements = elements.Where(filter.PassesElement);
            return this;
        }
    }

    public partial class ElementMulticategoryFilter : ElementFilter
    {
        readonly ICollection<BuiltInCategory> categories;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) { this.categories = categories; }
        public override bool PassesElement(Element element) => element.Category != null && categories.Contains(element.Category.BuiltInCategory);
    }

    public enum FindReferenceTarget { Element, Mesh, Edge, Curve, Face, All }

    public partial class ReferenceWithContext
    {
        readonly Reference reference;
        internal ReferenceWithContext(Reference reference, double proximity) { this.reference = reference; Proximity = proximity; }
        public double Proximity { get; }
        public Reference GetReference() => reference;
    }

    /// <summary>Casts rays against the bounding boxes of the elements the filter passes and the view shows.</summary>
    public partial class ReferenceIntersector
    {
        readonly ElementFilter filter;
        readonly View3D view;
        public ReferenceIntersector(ElementFilter filter, FindReferenceTarget target, View3D view) { this.filter = filter; this.view = view; }

        public IList<ReferenceWithContext> Find(XYZ origin, XYZ direction)
        {
            var hits = new List<ReferenceWithContext>();
            foreach (var element in view.Document.Elements.Where(e => filter.PassesElement(e) && !view.IsHidden(e.Id)))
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

        public ReferenceWithContext FindNearest(XYZ origin, XYZ direction) => Find(origin, direction).FirstOrDefault();
    }

    public abstract partial class ElementFilter
    {
        public abstract bool PassesElement(Element element);
    }

    public partial class ElementCategoryFilter : ElementFilter
    {
        readonly BuiltInCategory category;
        public ElementCategoryFilter(BuiltInCategory category) { this.category = category; }
        public override bool PassesElement(Element element) => element.Category?.BuiltInCategory == category;
    }

    public partial class ElementClassFilter : ElementFilter
    {
        readonly Type type;
        public ElementClassFilter(Type type) { this.type = type; }
        public override bool PassesElement(Element element) => type.IsInstanceOfType(element);
    }

    public partial class LogicalOrFilter : ElementFilter
    {
        readonly ElementFilter[] filters;
        public LogicalOrFilter(params ElementFilter[] filters) { this.filters = filters; }
        public override bool PassesElement(Element element) => filters.Any(f => f != null && f.PassesElement(element));
    }

    public partial class Instance : Element
    {
        /// <summary>Stand-in only: the instance's placement.</summary>
        public Transform Transform { get; set; } = Transform.Identity;
        public Transform GetTransform() => Transform;
    }

    public partial class FamilyInstance : Instance
    {
        public Element Host { get; set; }
        public Reference HostFace { get; set; }
    }

    public partial class HostObject : Element { }

    public partial class Ceiling : HostObject { }

    public partial class RoofBase : HostObject { }

    public enum ElementTypeGroup { ViewType3D = 16 }

    public partial class View
    {
        public bool IsTemplate { get; set; }
    }

    public partial class View3D : View
    {
        public bool IsSectionBoxActive { get; set; }
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;

        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            document.CheckModifiable();
            var view = document.AddElement(new View3D { ViewType = ViewType.ThreeD, ViewDirection = new XYZ(-1, 1, -1).Normalize() });
            view.SetTypeId(viewFamilyTypeId);
            return view;
        }
    }

    public enum ParameterType { Invalid, Text, Integer, Number, Length, Area, Volume, Angle, YesNo }

    public partial class Definition
    {
        public ParameterType ParameterType { get; set; } = ParameterType.Text;
        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.INVALID;
    }

    /// <summary>A parameter as the document holds it.</summary>
    public partial class InternalDefinition : Definition
    {
        public InternalDefinition(string name, BuiltInParameter builtInParameter = BuiltInParameter.INVALID) : base(name, builtInParameter) { }
    }

    public partial class Wall : HostObject { }

    /// <summary>A floor: its profile, its level and its height above the level (its top).</summary>
    public partial class Floor : HostObject
    {
        public IList<CurveLoop> Profile { get; set; } = new List<CurveLoop>();
        public FloorType FloorType => Document?.GetElement(GetTypeId()) as FloorType;

        public static Floor Create(Document document, IList<CurveLoop> profile, ElementId floorTypeId, ElementId levelId)
        {
            document.CheckModifiable();
            var floor = document.AddElement(new Floor { Profile = profile, LevelId = levelId, Category = new Category(BuiltInCategory.OST_Floors, "Floors") });
            floor.typeId = floorTypeId;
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

    public partial class Element
    {
        protected ElementId typeId = ElementId.InvalidElementId;
        public ElementId GetTypeId() => typeId;
        /// <summary>Stand-in only: sets the element's type.</summary>
        public void SetTypeId(ElementId id) => typeId = id;
    }

    public partial class HostObjAttributes : ElementType { }

    public partial class FloorType : HostObjAttributes
    {
        public string FamilyName { get; set; } = "Floor";
        /// <summary>Stand-in only: the thickness of the type's layers.</summary>
        public double Thickness { get; set; }
    }

    /// <summary>Not in Revit's public API, but named by the opening dialog: a soffit host.</summary>
    public partial class Soffit : HostObject { }

    public partial class CurveElement : Element
    {
        public Curve GeometryCurve { get; set; }
    }

    public partial class ModelCurve : CurveElement
    {
        public SketchPlane SketchPlane { get; set; }
    }

    public partial class TextNote : Element
    {
        public XYZ Coord { get; set; }
        public string Text { get; set; }
    }

    public partial class TextNoteType : ElementType { }

    public static partial class JoinGeometryUtils
    {
        public static void JoinGeometry(Document document, Element first, Element second)
        {
            document.CheckModifiable();
            document.Joins.Add(Tuple.Create(first.Id, second.Id));
        }

        public static ICollection<ElementId> GetJoinedElements(Document document, Element element) =>
            document.Joins.Where(j => j.Item1 == element.Id || j.Item2 == element.Id).Select(j => j.Item1 == element.Id ? j.Item2 : j.Item1).ToList();
    }

    public partial class SpatialElementBoundaryOptions { }

    public partial class BoundarySegment
    {
        readonly Curve curve;
        public BoundarySegment(Curve curve, ElementId elementId) { this.curve = curve; ElementId = elementId; }
        public ElementId ElementId { get; }
        public Curve GetCurve() => curve;
    }

    public partial class SpatialElement : Element
    {
        /// <summary>Stand-in only: the boundary loops, the outer one first.</summary>
        public List<IList<BoundarySegment>> Boundary { get; set; } = new List<IList<BoundarySegment>>();
        public string Number { get; set; }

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

    /// <summary>Revit's Settings; named apart so as not to clash with RevitTools.Properties.Settings where both namespaces are used.</summary>
    public partial class DocumentSettings
    {
        public Categories Categories { get; } = new Categories();
    }

    public partial class Categories
    {
        readonly Dictionary<BuiltInCategory, Category> items = new Dictionary<BuiltInCategory, Category>();
        public Category get_Item(BuiltInCategory category) =>
            items.TryGetValue(category, out var c) ? c : items[category] = new Category(category, category.ToString().Substring(4));
    }

    public partial class CategorySet : IEnumerable<Category>
    {
        readonly List<Category> items = new List<Category>();
        public bool Insert(Category category) { if (Contains(category)) return false; items.Add(category); return true; }
        public bool Contains(Category category) => items.Any(c => c.Id == category.Id);
        public IEnumerator<Category> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract partial class Binding { }

    public abstract partial class ElementBinding : Binding
    {
        public CategorySet Categories { get; set; }
    }

    public partial class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) { Categories = categories; }
    }

    public enum BuiltInParameterGroup { INVALID = -1, PG_DATA = -5000100, PG_GEOMETRY = -5000107 }

    /// <summary>The parameters bound to categories: binding one gives it to the elements of those categories.</summary>
    public partial class BindingMap
    {
        readonly Document document;
        readonly Dictionary<Definition, Binding> items = new Dictionary<Definition, Binding>();
        internal BindingMap(Document document) { this.document = document; }

        public bool Insert(Definition definition, Binding binding) => Insert(definition, binding, BuiltInParameterGroup.INVALID);

        public bool Insert(Definition definition, Binding binding, BuiltInParameterGroup group)
        {
            document.CheckModifiable();
            if (definition == null || items.Keys.Any(d => d.Name == definition.Name))
                return false;
            var bound = new InternalDefinition(definition.Name) { ParameterType = definition.ParameterType, ParameterGroup = group };
            items[bound] = binding;
            var categories = (binding as ElementBinding)?.Categories;
            foreach (var element in document.Elements.Where(e => e.Category != null && categories != null && categories.Contains(e.Category)))
                element.AddParameter(new Parameter(bound, (definition as ExternalDefinition)?.StorageType ?? StorageType.String));
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(items.ToList());
    }

    public partial class DefinitionBindingMapIterator
    {
        readonly List<KeyValuePair<Definition, Binding>> items;
        int index = -1;
        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> items) { this.items = items; }
        public bool MoveNext() => ++index < items.Count;
        public Definition Key => items[index].Key;
        public object Current => items[index].Value;
    }

    /// <summary>A parameter of the shared-parameter file; its values are stored as StorageType says.</summary>
    public partial class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, StorageType storageType) : base(name) { StorageType = storageType; }
        public StorageType StorageType { get; }
    }

    public partial class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        readonly List<DefinitionGroup> items = new List<DefinitionGroup>();
        public DefinitionGroup get_Item(string name) => items.FirstOrDefault(g => g.Name == name);
        public DefinitionGroup Create(string name) { var g = new DefinitionGroup(name); items.Add(g); return g; }
        public IEnumerator<DefinitionGroup> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DefinitionGroup
    {
        internal DefinitionGroup(string name) { Name = name; }
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public partial class Definitions : IEnumerable<Definition>
    {
        readonly List<Definition> items = new List<Definition>();
        public Definition get_Item(string name) => items.FirstOrDefault(d => d.Name == name);
        /// <summary>Stand-in only: adds a definition to the group.</summary>
        public Definition Add(Definition definition) { items.Add(definition); return definition; }
        public IEnumerator<Definition> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum UnitType { UT_Undefined = -2, UT_Custom = -1, UT_Length = 0, UT_Area = 1 }

    public partial class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId; }
        public string TypeId { get; }
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId Meters { get; } = new ForgeTypeId("autodesk.unit.unit:meters-1.0.1");
        public static ForgeTypeId Centimeters { get; } = new ForgeTypeId("autodesk.unit.unit:centimeters-1.0.1");
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");
        public static ForgeTypeId SquareMeters { get; } = new ForgeTypeId("autodesk.unit.unit:squareMeters-1.0.1");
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
            return 1;
        }
        public static double ConvertFromInternalUnits(double value, ForgeTypeId unit) => value * Factor(unit);
        public static double ConvertToInternalUnits(double value, ForgeTypeId unit) => value / Factor(unit);
    }

    public partial class AddInId
    {
        public AddInId(Guid id) { Id = id; }
        public Guid Id { get; }
    }

    public partial class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; Guid = guid; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
    }

    public enum ChangePriority { FloorsRoofsStructuralWalls, DoorsOpeningsWindows, MEPAccessoriesFittingsSegmentsWires, Annotations, Views, Structure, RoomsSpacesZones, GridsLevelsReferencePlanes }

    public partial class ChangeType { }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        string GetAdditionalInformation();
        ChangePriority GetChangePriority();
        UpdaterId GetUpdaterId();
        string GetUpdaterName();
    }

    public partial class UpdaterData
    {
        readonly Document document;
        readonly ICollection<ElementId> modified;
        /// <summary>Stand-in only: what Revit hands an updater after a change.</summary>
        public UpdaterData(Document document, ICollection<ElementId> modified) { this.document = document; this.modified = modified; }
        public Document GetDocument() => document;
        public ICollection<ElementId> GetModifiedElementIds() => modified;
    }

    /// <summary>The registered updaters and their triggers.</summary>
    public static partial class UpdaterRegistry
    {
        static readonly Dictionary<Guid, IUpdater> updaters = new Dictionary<Guid, IUpdater>();
        static readonly List<Tuple<Guid, ElementFilter>> triggers = new List<Tuple<Guid, ElementFilter>>();

        public static bool IsUpdaterRegistered(UpdaterId id) => updaters.ContainsKey(id.Guid);
        public static void RegisterUpdater(IUpdater updater) => updaters[updater.GetUpdaterId().Guid] = updater;
        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change) => triggers.Add(Tuple.Create(id.Guid, filter));

        /// <summary>Stand-in only: runs each updater a modified element triggers, as Revit does at commit.</summary>
        public static void ElementsModified(Document document, ICollection<ElementId> ids)
        {
            foreach (var updater in updaters)
            {
                var hit = ids.Where(id => triggers.Any(t => t.Item1 == updater.Key && t.Item2.PassesElement(document.GetElement(id)))).ToList();
                if (hit.Count > 0)
                    updater.Value.Execute(new UpdaterData(document, hit));
            }
        }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement
    {
        /// <summary>The room's base above its level.</summary>
        public double BaseOffset { get; set; }

        /// <summary>Inside in plan, and at or above the room's level.</summary>
        public bool IsPointInRoom(XYZ point)
        {
            double elevation = (Document?.GetElement(LevelId) as Level)?.Elevation ?? double.MinValue;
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
    public enum AccessLevel { Public = 1, Vendor = 2, Application = 3 }

    public partial class Field
    {
        internal Field(string name, Type type) { FieldName = name; ValueType = type; }
        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public partial class FieldBuilder
    {
        internal Field Field;
        public FieldBuilder SetUnitType(UnitType unitType) => this;
    }

    /// <summary>The schemas live in memory for the session, by GUID.</summary>
    public partial class Schema
    {
        static readonly List<Schema> schemas = new List<Schema>();
        internal readonly List<Field> fields = new List<Field>();

        public Guid GUID { get; internal set; }
        public string SchemaName { get; internal set; }
        public static IList<Schema> ListSchemas() => schemas.ToList();
        public static Schema Lookup(Guid guid) => schemas.FirstOrDefault(s => s.GUID == guid);
        public IList<Field> ListFields() => fields.ToList();
        public Field GetField(string name) => fields.FirstOrDefault(f => f.FieldName == name);
        internal static void Add(Schema schema) => schemas.Add(schema);
    }

    public partial class SchemaBuilder
    {
        readonly Schema schema = new Schema();
        public SchemaBuilder(Guid guid) { schema.GUID = guid; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetSchemaName(string name) { schema.SchemaName = name; return this; }
        public FieldBuilder AddSimpleField(string name, Type type)
        {
            var field = new Field(name, type);
            schema.fields.Add(field);
            return new FieldBuilder { Field = field };
        }

        /// <summary>A schema whose GUID is known already is that schema.</summary>
        public Schema Finish()
        {
            var known = Schema.Lookup(schema.GUID);
            if (known != null)
                return known;
            Schema.Add(schema);
            return schema;
        }
    }

    /// <summary>An element's data of one schema; a field set with the wrong type or name throws, as in Revit.</summary>
    public partial class Entity
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        public void Set<T>(string name, T value) => Set(Schema.GetField(name), value);
        public void Set<T>(string name, T value, ForgeTypeId unit) => Set(name, value);
        public void Set<T>(Field field, T value)
        {
            if (field == null || field.ValueType != typeof(T))
                throw new Exceptions.ArgumentException("The field does not exist in the schema or holds another type.");
            values[field.FieldName] = value;
        }

        public T Get<T>(Field field)
        {
            if (field.ValueType != typeof(T))
                throw new Exceptions.ArgumentException("The field holds another type.");
            return values.TryGetValue(field.FieldName, out var v) ? (T)v : default(T);
        }
        public T Get<T>(string name) => Get<T>(Schema.GetField(name));
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        readonly DB.Document document;
        internal Document(DB.Document document) { this.document = document; }

        public ModelCurve NewModelCurve(Curve curve, SketchPlane sketchPlane)
        {
            document.CheckModifiable();
            return document.AddElement(new ModelCurve { GeometryCurve = curve, SketchPlane = sketchPlane, Category = new Category(BuiltInCategory.OST_Lines, "Lines") });
        }
    }

    public partial class Application
    {
        public CategorySet NewCategorySet() => new CategorySet();
        public InstanceBinding NewInstanceBinding(CategorySet categories) => new InstanceBinding(categories);
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        /// <summary>Stand-in only: the shared-parameter file Revit has open.</summary>
        public DefinitionFile SharedParameterFile { get; set; }
        public DefinitionFile OpenSharedParameterFile() => SharedParameterFile;
        public Creation.Application Create { get; } = new Creation.Application();
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public partial class UIApplication
    {
        public AddInId ActiveAddInId { get; set; } = new AddInId(new Guid("6f2a7f0e-1b8e-4c8a-9f36-6c1f5f1b0a01"));
        public ApplicationServices.Application Application => ActiveUIDocument?.Document.Application;
    }

    public partial class UIDocument
    {
        public UIApplication Application => new UIApplication(Document);
        public void RefreshActiveView() { }
        public IList<UIView> GetOpenUIViews() => Document.ActiveView == null ? new List<UIView>() : new List<UIView> { new UIView(Document.ActiveView.Id) };
    }

    public partial class UIView
    {
        internal UIView(ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
        public void ZoomToFit() { }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public partial class Selection
    {
        /// <summary>Stand-in only: the elements the user will pick; none is an Esc.</summary>
        public List<Element> ElementsToPick { get; } = new List<Element>();

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter filter, string statusPrompt)
        {
            var picked = ElementsToPick.Where(filter.AllowElement).Select(e => new Reference(e)).ToList();
            if (picked.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return picked;
        }
    }
}

namespace Autodesk.Windows
{
    public static partial class ComponentManager
    {
        public static IntPtr ApplicationWindow { get; set; } = IntPtr.Zero;
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}
