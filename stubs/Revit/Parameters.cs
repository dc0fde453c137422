// Stand-in for Revit's API (instances, rooms and spaces, locations, filters, updaters), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        /// <summary>Stand-in only: the box that bounds the element in the model.</summary>
        public BoundingBoxXYZ BoundingBox { get; set; }
        /// <summary>Stand-in only: the geometry the element shows.</summary>
        public List<GeometryObject> Geometry { get; } = new List<GeometryObject>();

        public Location Location { get; set; }
        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;

        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;
        public GeometryElement get_Geometry(Options options) => new GeometryElement(Geometry);

        public static ChangeType GetChangeTypeAny() => ChangeType.Of(true, true, true);
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.Of(true, false, false);
        public static ChangeType GetChangeTypeGeometry() => ChangeType.Of(false, true, false);
        public static ChangeType GetChangeTypeElementDeletion() => ChangeType.Of(false, false, true);
        public static ChangeType GetChangeTypeParameter(ElementId parameterId) => ChangeType.Of(false, true, false);
    }

    public partial class Instance : Element { }

    public partial class View
    {
        public bool IsTemplate { get; set; }
    }

    public partial class View3D : View { }

    /// <summary>Casts a ray: the nearest element whose bounding box the ray meets (plan extent, top below the origin).</summary>
    public partial class ReferenceIntersector
    {
        readonly View3D view;
        public ReferenceIntersector(View3D view) { this.view = view; }

        public ReferenceWithContext FindNearest(XYZ origin, XYZ direction) =>
            view.Document.Elements.Where(e => e.BoundingBox != null && !(e is View)
                    && e.BoundingBox.Min.X <= origin.X && origin.X <= e.BoundingBox.Max.X
                    && e.BoundingBox.Min.Y <= origin.Y && origin.Y <= e.BoundingBox.Max.Y
                    && e.BoundingBox.Max.Z < origin.Z)
                .OrderBy(e => origin.Z - e.BoundingBox.Max.Z)
                .Select(e => new ReferenceWithContext(new Reference(e.Id), origin.Z - e.BoundingBox.Max.Z))
                .FirstOrDefault();
    }

    public partial class ReferenceWithContext
    {
        readonly Reference reference;
        internal ReferenceWithContext(Reference reference, double proximity) { this.reference = reference; Proximity = proximity; }
        public double Proximity { get; }
        public Reference GetReference() => reference;
    }

    public partial class Element
    {
        public IList<Parameter> GetOrderedParameters() => Parameters.ToList();
        internal void RemoveParameters(Definition definition) => parameters.RemoveAll(p => p.Definition == definition);
    }

    public partial class Category
    {
        public bool HasMaterialQuantities { get; set; } = true;
    }

    public enum BuiltInParameterGroup { INVALID = -1, PG_DATA = -5000100, PG_TEXT = -5000020, PG_CONSTRAINTS = -5000000 }

    public partial class Definition
    {
        public ForgeTypeId DataType { get; set; } = SpecTypeId.String.Text;
        public ForgeTypeId GetDataType() => DataType;
    }

    public partial class InternalDefinition : Definition
    {
        public InternalDefinition(string name, BuiltInParameter builtInParameter = BuiltInParameter.INVALID) : base(name, builtInParameter) { }
        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.PG_DATA;
    }

    public partial class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, Guid guid) : base(name) { GUID = guid; }
        public Guid GUID { get; }
    }

    public partial class Parameter
    {
        public Guid GUID => (Definition as ExternalDefinition)?.GUID ?? Guid.Empty;
    }

    public partial class FamilyInstance
    {
        public bool CanRotate { get; set; }
    }

    public enum TransactionGroupStatus { }

    /// <summary>Groups transactions into one undo step; Assimilate and Commit end it, RollBack too (no undo here).</summary>
    public partial class TransactionGroup : IDisposable
    {
        TransactionStatus status = TransactionStatus.Uninitialized;
        public TransactionGroup(Document document, string name = null) { }
        public TransactionStatus Start(string name) => status = TransactionStatus.Started;
        public TransactionStatus Assimilate() => status = TransactionStatus.Committed;
        public TransactionStatus Commit() => status = TransactionStatus.Committed;
        public TransactionStatus RollBack() => status = TransactionStatus.RolledBack;
        public TransactionStatus GetStatus() => status;
        public void Dispose() { }
    }

    public partial class Document
    {
        public string FullPath { get; set; } = "";
        public bool IsFamilyDocument { get; set; }
        public ApplicationServices.Application Application { get; set; } = new ApplicationServices.Application();
    }

    public static partial class SpecTypeId
    {
        public static partial class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.spec:spec.string-2.0.0");
        }
    }

    public static partial class UnitUtils
    {
        public static bool IsMeasurableSpec(ForgeTypeId specTypeId) => specTypeId == SpecTypeId.Length;
    }

    // Shared parameters: a file of groups of definitions, kept in memory under its name.
    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType) { Name = name; Type = dataType; }
        public string Name { get; set; }
        public ForgeTypeId Type { get; set; }
    }

    public partial class DefinitionFile
    {
        public string Filename { get; internal set; }
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        readonly List<DefinitionGroup> groups = new List<DefinitionGroup>();
        public DefinitionGroup get_Item(string name) => groups.FirstOrDefault(g => g.Name == name);
        public DefinitionGroup Create(string name) { var group = new DefinitionGroup(name); groups.Add(group); return group; }
        public IEnumerator<DefinitionGroup> GetEnumerator() => groups.GetEnumerator();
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
        readonly List<Definition> definitions = new List<Definition>();
        public Definition get_Item(string name) => definitions.FirstOrDefault(d => d.Name == name);
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            var definition = new ExternalDefinition(options.Name, Guid.NewGuid()) { DataType = options.Type };
            definitions.Add(definition);
            return definition;
        }
        public IEnumerator<Definition> GetEnumerator() => definitions.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Element
    {
        public bool CanBeHidden(View view) => Category != null && !(this is View);
    }

    public partial class Category
    {
        public bool AllowsBoundParameters { get; set; } = true;
    }

    /// <summary>
    /// The document's settings (Revit's Settings, named apart here: files that import both this
    /// namespace and the project's Properties would find two Settings). Its categories are those of
    /// the document's elements.
    /// </summary>
    public partial class DocumentSettings
    {
        readonly Document document;
        internal DocumentSettings(Document document) { this.document = document; }
        public CategoryNameMap Categories => new CategoryNameMap(document.Elements.Select(e => e.Category).Where(c => c != null)
            .GroupBy(c => c.Id).Select(g => g.First()));
    }

    public partial class CategoryNameMap : IEnumerable<Category>
    {
        readonly List<Category> categories;
        internal CategoryNameMap(IEnumerable<Category> categories) { this.categories = categories.ToList(); }
        public int Size => categories.Count;
        public IEnumerator<Category> GetEnumerator() => categories.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ElementIsElementTypeFilter : ElementQuickFilter
    {
        readonly bool inverted;
        public ElementIsElementTypeFilter(bool inverted = false) { this.inverted = inverted; }
        public override bool PassesElement(Element element) => (element is ElementType) != inverted;
    }

    public partial class FamilyInstance : Instance
    {
        public Element Host { get; set; }
        public Room get_Room(Phase phase) => Location is LocationPoint point ? Document.GetRoomAtPoint(point.Point, phase) : null;
    }

    public partial class HostObject : Element
    {
        /// <summary>The openings and instances the host holds.</summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts) =>
            Document.Elements.Where(e => (e as FamilyInstance)?.Host == this || (e is Opening o && !(o is ShaftOpening) && o.Host == this))
                .Select(e => e.Id).ToList();
    }

    public partial class Floor : HostObject { }

    public partial class Opening : Element
    {
        public Element Host { get; set; }
        public bool IsRectBoundary { get; set; }
        public IList<XYZ> BoundaryRect { get; set; }
        public CurveArray BoundaryCurves { get; set; } = new CurveArray();
    }

    public partial class ShaftOpening : Opening { }

    public partial class Element
    {
        /// <summary>The elements that stand on this one: its openings, hosted instances and shafts.</summary>
        public IList<ElementId> GetDependentElements(ElementFilter filter) =>
            Document.Elements.Where(e => ((e as FamilyInstance)?.Host == this || (e as Opening)?.Host == this) && (filter == null || filter.PassesElement(e)))
                .Select(e => e.Id).ToList();
    }

    public partial class CurveArray : IEnumerable<Curve>
    {
        readonly List<Curve> curves = new List<Curve>();
        public int Size => curves.Count;
        public void Append(Curve curve) => curves.Add(curve);
        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Line : Curve
    {
        XYZ start, end;
        public static Line CreateBound(XYZ start, XYZ end) => new Line { start = start, end = end };
        public override double Length => (end - start).GetLength();
        public override XYZ GetEndPoint(int index) => index == 0 ? start : end;
    }

    // Parameter bindings: which definitions the document's categories carry.
    public abstract partial class Binding { }

    public abstract partial class ElementBinding : Binding
    {
        public CategorySet Categories { get; set; } = new CategorySet();
    }

    public partial class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) { Categories = categories; }
    }

    public partial class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) { Categories = categories; }
    }

    public partial class CategorySet : IEnumerable<Category>
    {
        readonly List<Category> categories = new List<Category>();
        public int Size => categories.Count;
        public bool IsEmpty => categories.Count == 0;
        public bool Insert(Category category) { if (Contains(category)) return false; categories.Add(category); return true; }
        public bool Contains(Category category) => categories.Any(c => c.Id == category.Id);
        public IEnumerator<Category> GetEnumerator() => categories.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class BindingMap
    {
        internal readonly List<KeyValuePair<Definition, Binding>> bindings = new List<KeyValuePair<Definition, Binding>>();

        public int Size => bindings.Count;
        public Binding get_Item(Definition definition) => bindings.FirstOrDefault(b => b.Key == definition).Value;
        public bool Contains(Definition definition) => bindings.Any(b => b.Key == definition);

        internal Document Document;

        /// <summary>Binds the definition: the elements of its categories get the parameter.</summary>
        public bool Insert(Definition definition, Binding binding)
        {
            if (Contains(definition))
                return false;
            Document?.CheckModifiable();
            bindings.Add(new KeyValuePair<Definition, Binding>(definition, binding));
            var categories = (binding as ElementBinding)?.Categories;
            var storage = definition.GetDataType() == SpecTypeId.String.Text ? StorageType.String : StorageType.Double;
            bool typeBinding = binding is TypeBinding;
            foreach (var element in Document?.Elements.Where(e => e.Category != null && categories != null && categories.Contains(e.Category)
                         && (e is ElementType) == typeBinding && e.LookupParameter(definition.Name) == null).ToList() ?? new List<Element>())
                element.AddParameter(new Parameter(definition, storage));
            return true;
        }

        /// <summary>Unbinds the definition: the elements lose the parameter.</summary>
        public bool Remove(Definition definition)
        {
            foreach (var element in Document?.Elements.ToList() ?? new List<Element>())
                element.RemoveParameters(definition);
            return bindings.RemoveAll(b => b.Key == definition) > 0;
        }

        public bool ReInsert(Definition definition, Binding binding)
        {
            bindings.RemoveAll(b => b.Key == definition);
            bindings.Add(new KeyValuePair<Definition, Binding>(definition, binding));
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(bindings.ToList());
    }

    public partial class DefinitionBindingMapIterator
    {
        readonly List<KeyValuePair<Definition, Binding>> items;
        int index = -1;
        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> items) { this.items = items; }
        public bool MoveNext() => ++index < items.Count;
        public void Reset() => index = -1;
        public Definition Key => items[index].Key;
        public object Current => items[index].Value;
    }

    public partial class Document
    {
        BindingMap parameterBindings;
        public BindingMap ParameterBindings => parameterBindings ??= new BindingMap { Document = this };
        public DocumentSettings Settings => new DocumentSettings(this);
    }
    public partial class Wall : HostObject { }
    public partial class Phase : Element { }

    public partial class Group : Element
    {
        public ICollection<ElementId> UngroupMembers()
        {
            Document.CheckModifiable();
            var members = Document.Elements.Where(e => e.GroupId == Id).ToList();
            foreach (var member in members)
                member.GroupId = ElementId.InvalidElementId;
            return members.Select(e => e.Id).ToList();
        }
    }

    public partial class SpatialElement : Element
    {
        public string Number { get; set; }
        public Phase Phase { get; set; }

        internal bool Contains(XYZ point) => BoundingBox != null && point != null
            && point.X >= BoundingBox.Min.X && point.X <= BoundingBox.Max.X
            && point.Y >= BoundingBox.Min.Y && point.Y <= BoundingBox.Max.Y
            && point.Z >= BoundingBox.Min.Z && point.Z <= BoundingBox.Max.Z;
    }

    public partial class Transaction
    {
        public TransactionStatus Start(string name) => Start();
        public TransactionStatus GetStatus() => status;
    }

    public partial class Document
    {
        readonly Units units = new Units();
        public Units GetUnits() => units;
        public ProjectLocation ActiveProjectLocation { get; set; } = new ProjectLocation();

        public void Regenerate() { }

        /// <summary>The room whose bounding box holds the point.</summary>
        public Room GetRoomAtPoint(XYZ point, Phase phase = null) =>
            Elements.OfType<Room>().FirstOrDefault(r => (phase == null || r.Phase == phase) && r.Contains(point));

        public Space GetSpaceAtPoint(XYZ point, Phase phase = null) =>
            Elements.OfType<Space>().FirstOrDefault(s => (phase == null || s.Phase == phase) && s.Contains(point));
    }

    public partial class XYZ
    {
        public XYZ Add(XYZ source) => this + source;
        public XYZ Subtract(XYZ source) => this - source;
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
        public XYZ CrossProduct(XYZ source) => new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        public double AngleTo(XYZ source) => Math.Atan2(CrossProduct(source).GetLength(), DotProduct(source));
        public static XYZ operator /(XYZ a, double d) => new XYZ(a.X / d, a.Y / d, a.Z / d);
    }

    public partial class Transform
    {
        /// <summary>A rotation by the angle about the axis through the point (Rodrigues' formula).</summary>
        public static Transform CreateRotation(XYZ axis, double angle) => CreateRotationAtPoint(axis, angle, XYZ.Zero);

        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            var k = axis.Normalize();
            XYZ Rotate(XYZ v) => v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            var rotation = Identity;
            rotation.BasisX = Rotate(XYZ.BasisX);
            rotation.BasisY = Rotate(XYZ.BasisY);
            rotation.BasisZ = Rotate(XYZ.BasisZ);
            rotation.Origin = origin - rotation.OfVector(origin);
            return rotation;
        }
    }

    /// <summary>The project base point and the survey point: where they stand in the shared coordinates.</summary>
    public partial class BasePoint : Element
    {
        public bool IsShared { get; set; }
        public XYZ SharedPosition { get; set; } = XYZ.Zero;
        public XYZ Position { get; set; } = XYZ.Zero;
    }

    public partial class ProjectLocation : Element
    {
        /// <summary>Stand-in only: the transform from internal to shared coordinates.</summary>
        public Transform TotalTransform { get; set; } = Transform.Identity;
        public Transform GetTotalTransform() => TotalTransform;
    }

    public partial class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; set; }
    }

    public partial class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId(string typeId) { TypeId = typeId; }
        public string TypeId { get; }
        public bool Equals(ForgeTypeId other) => other?.TypeId == TypeId;
        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
        public override int GetHashCode() => TypeId.GetHashCode();
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId Meters { get; } = new ForgeTypeId("autodesk.unit.unit:meters-1.0.1");
        public static ForgeTypeId Centimeters { get; } = new ForgeTypeId("autodesk.unit.unit:centimeters-1.0.1");
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");
        public static ForgeTypeId Feet { get; } = new ForgeTypeId("autodesk.unit.unit:feet-1.0.1");
    }

    public static partial class SpecTypeId
    {
        public static ForgeTypeId Length { get; } = new ForgeTypeId("autodesk.spec.aec:length-2.0.0");
    }

    public static partial class UnitUtils
    {
        static readonly Dictionary<ForgeTypeId, double> perMetre = new Dictionary<ForgeTypeId, double>
        {
            { UnitTypeId.Meters, 1 }, { UnitTypeId.Centimeters, 100 }, { UnitTypeId.Millimeters, 1000 }, { UnitTypeId.Feet, 1 / 0.3048 },
        };

        public static double Convert(double value, ForgeTypeId from, ForgeTypeId to) => value / perMetre[from] * perMetre[to];
        public static double ConvertFromInternalUnits(double value, ForgeTypeId to) => Convert(value, UnitTypeId.Feet, to);
        public static double ConvertToInternalUnits(double value, ForgeTypeId from) => Convert(value, from, UnitTypeId.Feet);
    }

    public partial class FormatOptions
    {
        public FormatOptions(ForgeTypeId unitTypeId) { UnitTypeId = unitTypeId; }
        ForgeTypeId UnitTypeId { get; set; }
        public ForgeTypeId GetUnitTypeId() => UnitTypeId;
        public void SetUnitTypeId(ForgeTypeId unitTypeId) => UnitTypeId = unitTypeId;
    }

    /// <summary>The document's display units: one format per spec, metres for lengths unless set.</summary>
    public partial class Units
    {
        readonly Dictionary<ForgeTypeId, FormatOptions> formats = new Dictionary<ForgeTypeId, FormatOptions>();
        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId) =>
            formats.TryGetValue(specTypeId, out var options) ? options : formats[specTypeId] = new FormatOptions(UnitTypeId.Meters);
        public void SetFormatOptions(ForgeTypeId specTypeId, FormatOptions options) => formats[specTypeId] = options;
    }

    public abstract partial class Location { }

    public partial class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; set; }
    }

    public enum ViewDetailLevel { Undefined, Coarse, Medium, Fine }

    public partial class Options
    {
        public bool ComputeReferences { get; set; }
        public bool IncludeNonVisibleObjects { get; set; }
        public ViewDetailLevel DetailLevel { get; set; }
        public View View { get; set; }
    }

    public abstract partial class GeometryObject { }

    public partial class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        readonly List<GeometryObject> objects;
        public GeometryElement(IEnumerable<GeometryObject> objects) { this.objects = objects.ToList(); }
        public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Solid : GeometryObject
    {
        public FaceArray Faces { get; } = new FaceArray();
    }

    public partial class FaceArray : IEnumerable<Face>
    {
        readonly List<Face> faces = new List<Face>();
        public int Size => faces.Count;
        public Face get_Item(int index) => faces[index];
        public void Append(Face face) => faces.Add(face);
        public IEnumerator<Face> GetEnumerator() => faces.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract partial class Face : GeometryObject { }

    public partial class PlanarFace : Face
    {
        public XYZ Origin { get; set; }
    }

    public abstract partial class Curve : GeometryObject
    {
        public abstract double Length { get; }
        public abstract XYZ GetEndPoint(int index);
    }

    // Filters: each passes an element or not; the collector keeps those that pass.
    public abstract partial class ElementFilter
    {
        public abstract bool PassesElement(Element element);
        public bool PassesFilter(Element element) => PassesElement(element);
    }

    public partial class LogicalAndFilter : ElementFilter
    {
        readonly List<ElementFilter> filters;
        public LogicalAndFilter(IList<ElementFilter> filters) { this.filters = filters.ToList(); }
        public override bool PassesElement(Element element) => filters.All(f => f.PassesElement(element));
    }

    public abstract partial class FilterRule
    {
        /// <summary>An element without the parameter fails the rule.</summary>
        public abstract bool ElementPasses(Element element);
    }

    public partial class FilterStringRule : FilterRule
    {
        readonly ElementId parameterId;
        readonly Func<string, bool> test;
        internal FilterStringRule(ElementId parameterId, Func<string, bool> test) { this.parameterId = parameterId; this.test = test; }
        public override bool ElementPasses(Element element) =>
            element.get_Parameter((BuiltInParameter)parameterId.Value)?.AsString() is string value && test(value);
    }

    public static partial class ParameterFilterRuleFactory
    {
        public static FilterRule CreateBeginsWithRule(ElementId parameterId, string value, bool caseSensitive) =>
            new FilterStringRule(parameterId, s => s.StartsWith(value, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>Passes elements that pass every rule; inverted, those that fail one.</summary>
    public partial class ElementParameterFilter : ElementSlowFilter
    {
        readonly List<FilterRule> rules;
        readonly bool inverted;
        public ElementParameterFilter(IList<FilterRule> rules, bool inverted = false) { this.rules = rules.ToList(); this.inverted = inverted; }
        public override bool PassesElement(Element element) => rules.All(r => r.ElementPasses(element)) != inverted;
    }

    public abstract partial class ElementQuickFilter : ElementFilter { }
    public abstract partial class ElementSlowFilter : ElementFilter { }

    public partial class ElementCategoryFilter : ElementQuickFilter
    {
        readonly ElementId categoryId;
        readonly bool inverted;
        public ElementCategoryFilter(BuiltInCategory category, bool inverted = false) : this(new ElementId(category), inverted) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted = false) { this.categoryId = categoryId; this.inverted = inverted; }
        public override bool PassesElement(Element element) => (element.Category?.Id == categoryId) != inverted;
    }

    public partial class ElementMulticategoryFilter : ElementQuickFilter
    {
        readonly HashSet<ElementId> categoryIds;
        readonly bool inverted;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories, bool inverted = false)
        {
            categoryIds = new HashSet<ElementId>(categories.Select(c => new ElementId(c)));
            this.inverted = inverted;
        }
        public ElementMulticategoryFilter(ICollection<ElementId> categoryIds, bool inverted = false)
        {
            this.categoryIds = new HashSet<ElementId>(categoryIds);
            this.inverted = inverted;
        }
        public override bool PassesElement(Element element) => (element.Category != null && categoryIds.Contains(element.Category.Id)) != inverted;
    }

    public partial class ElementClassFilter : ElementQuickFilter
    {
        readonly Type type;
        public ElementClassFilter(Type type) { this.type = type; }
        public override bool PassesElement(Element element) => type.IsInstanceOfType(element);
    }

    public partial class FilteredElementCollector : IDisposable
    {
        public void Dispose() { }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            elements = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

        /// <summary>The elements the view shows: those it does not hide.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = (View)document.GetElement(viewId);
            elements = document.Elements.Where(e => !(e is View) && !view.IsHidden(e.Id)).ToList();
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category) => WherePasses(new ElementCategoryFilter(category));
        public FilteredElementCollector OfCategoryId(ElementId categoryId) => WherePasses(new ElementCategoryFilter(categoryId));
        public FilteredElementCollector WherePasses(ElementFilter filter) { elements = elements.Where(filter.PassesElement); return this; }
        public ICollection<ElementId> ToElementIds() => elements.Select(e => e.Id).ToList();
        public Element FirstElement() => elements.FirstOrDefault();
    }

    // Updaters: registered with their triggers; a change the stand-in is told of runs each enabled
    // updater whose trigger it passes, as Revit does before a transaction commits.
    public partial class AddInId
    {
        public AddInId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public Guid GetGUID() => Guid;
    }

    public partial class UpdaterId : IEquatable<UpdaterId>
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; Guid = guid; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
        public Guid GetGUID() => Guid;
        public bool Equals(UpdaterId other) => other != null && other.Guid == Guid && other.AddInId?.Guid == AddInId?.Guid;
        public override bool Equals(object obj) => Equals(obj as UpdaterId);
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public enum ChangePriority
    {
        GridsLevelsReferencePlanes, Annotations, FloorsRoofsStructuralWalls, Views, DoorsWindows,
        RoomsSpacesZones, MEPAccessoriesFittingsSegmentsWires, MEPFixtures, MEPCalculations,
        MEPSystems, Structure, FreeStandingComponents, Rebar, Connections
    }

    /// <summary>What changes fire a trigger: additions, modifications, deletions, or several.</summary>
    public partial class ChangeType
    {
        internal bool Addition, Modification, Deletion;
        internal static ChangeType Of(bool addition, bool modification, bool deletion) => new ChangeType { Addition = addition, Modification = modification, Deletion = deletion };
        public static ChangeType ConcatenateChangeTypes(ChangeType first, ChangeType second) =>
            Of(first.Addition || second.Addition, first.Modification || second.Modification, first.Deletion || second.Deletion);
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        UpdaterId GetUpdaterId();
        ChangePriority GetChangePriority();
        string GetUpdaterName();
        string GetAdditionalInformation();
    }

    public partial class UpdaterData
    {
        readonly Document document;
        readonly ICollection<ElementId> added, modified, deleted;

        public UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted)
        {
            this.document = document;
            this.added = added;
            this.modified = modified;
            this.deleted = deleted;
        }

        public Document GetDocument() => document;
        public ICollection<ElementId> GetAddedElementIds() => added.ToList();
        public ICollection<ElementId> GetModifiedElementIds() => modified.ToList();
        public ICollection<ElementId> GetDeletedElementIds() => deleted.ToList();
    }

    public static partial class UpdaterRegistry
    {
        class Registration
        {
            public IUpdater Updater;
            public Document Document;
            public bool Enabled = true;
            public readonly List<(Document document, ElementFilter filter, ChangeType change)> Triggers = new List<(Document, ElementFilter, ChangeType)>();
        }

        static readonly List<Registration> registrations = new List<Registration>();

        static Registration Find(UpdaterId id) => registrations.FirstOrDefault(r => r.Updater.GetUpdaterId().Equals(id));

        static Registration Get(UpdaterId id) =>
            Find(id) ?? throw new Exceptions.ArgumentException("The updater is not registered.");

        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, null, false);
        public static void RegisterUpdater(IUpdater updater, bool isOptional) => RegisterUpdater(updater, null, isOptional);
        public static void RegisterUpdater(IUpdater updater, Document document) => RegisterUpdater(updater, document, false);

        public static void RegisterUpdater(IUpdater updater, Document document, bool isOptional)
        {
            if (Find(updater.GetUpdaterId()) != null)
                throw new Exceptions.ArgumentException("The updater is already registered.");
            registrations.Add(new Registration { Updater = updater, Document = document });
        }

        public static bool IsUpdaterRegistered(UpdaterId id) => Find(id) != null;
        public static bool IsUpdaterRegistered(UpdaterId id, Document document) => Find(id) is Registration r && (r.Document == null || r.Document == document);
        public static bool IsUpdaterEnabled(UpdaterId id) => Get(id).Enabled;

        public static void UnregisterUpdater(UpdaterId id) => registrations.Remove(Get(id));

        public static void UnregisterUpdater(UpdaterId id, Document document)
        {
            var registration = Get(id);
            if (registration.Document == null)
                throw new Exceptions.InvalidOperationException("The updater is registered for all documents.");
            registrations.Remove(registration);
        }

        public static void EnableUpdater(UpdaterId id) => Get(id).Enabled = true;
        public static void DisableUpdater(UpdaterId id) => Get(id).Enabled = false;

        public static void AddTrigger(UpdaterId id, ElementFilter filter, ChangeType change) => Get(id).Triggers.Add((null, filter, change));
        public static void AddTrigger(UpdaterId id, Document document, ElementFilter filter, ChangeType change) => Get(id).Triggers.Add((document, filter, change));
        public static void AddTrigger(UpdaterId id, Document document, ICollection<ElementId> elements, ChangeType change) =>
            Get(id).Triggers.Add((document, new ElementIdSetFilter(elements), change));

        public static void RemoveAllTriggers(UpdaterId id) => Get(id).Triggers.Clear();
        public static void RemoveDocumentTriggers(UpdaterId id, Document document) => Get(id).Triggers.RemoveAll(t => t.document == document);

        /// <summary>Stand-in only: forgets every registration (a new Revit session).</summary>
        public static void Reset() => registrations.Clear();

        /// <summary>
        /// Stand-in only: tells the registry that these elements were added or changed in the document.
        /// Each enabled updater runs once, with the ids one of its triggers passes, inside a transaction.
        /// </summary>
        public static void Changed(Document document, ICollection<ElementId> added, ICollection<ElementId> modified)
        {
            foreach (var registration in registrations.ToList())
            {
                if (!registration.Enabled)
                    continue;
                bool Fires(ElementId id, bool isAddition) => registration.Triggers.Any(t =>
                    (t.document == null || t.document == document)
                    && (isAddition ? t.change.Addition : t.change.Modification)
                    && t.filter.PassesElement(document.GetElement(id)));
                var addedIds = added.Where(id => Fires(id, true)).ToList();
                var modifiedIds = modified.Where(id => Fires(id, false)).ToList();
                if (addedIds.Count + modifiedIds.Count == 0)
                    continue;
                using (var transaction = new Transaction(document, registration.Updater.GetUpdaterName()))
                {
                    transaction.Start();
                    registration.Updater.Execute(new UpdaterData(document, addedIds, modifiedIds, new List<ElementId>()));
                    transaction.Commit();
                }
            }
        }

        class ElementIdSetFilter : ElementFilter
        {
            readonly HashSet<ElementId> ids;
            public ElementIdSetFilter(ICollection<ElementId> ids) { this.ids = new HashSet<ElementId>(ids); }
            public override bool PassesElement(Element element) => ids.Contains(element.Id);
        }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement { }

    public partial class RoomFilter : ElementSlowFilter
    {
        public override bool PassesElement(Element element) => element is Room;
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Space : SpatialElement { }
}

namespace Autodesk.Revit.DB.Structure
{
    // Files import this namespace and use none of its types; it holds what instances are placed as.
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        readonly Dictionary<string, DB.DefinitionFile> files = new Dictionary<string, DB.DefinitionFile>();

        public DB.AddInId ActiveAddInId { get; set; } = new DB.AddInId(new Guid("5A5E1D2C-0000-4000-8000-000000000001"));
        public string SharedParametersFilename { get; set; } = "";
        public event EventHandler<DB.Events.DocumentClosingEventArgs> DocumentClosing;

        /// <summary>The shared parameter file named by SharedParametersFilename; null when none is named.</summary>
        public DB.DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename))
                return null;
            if (!files.TryGetValue(SharedParametersFilename, out var file))
                files[SharedParametersFilename] = file = new DB.DefinitionFile { Filename = SharedParametersFilename };
            return file;
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentClosingEventArgs : EventArgs
    {
        public DocumentClosingEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public ApplicationServices.Application Application => ActiveUIDocument?.Document.Application;
        public DB.AddInId ActiveAddInId { get; set; } = new DB.AddInId(new Guid("5A5E1D2C-0000-4000-8000-000000000001"));
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public partial class Selection
    {
        /// <summary>Stand-in only: the elements the user will pick. None picked is an Esc.</summary>
        public List<DB.ElementId> ElementsToPick { get; } = new List<DB.ElementId>();

        public IList<DB.Reference> PickObjects(ObjectType objectType, string statusPrompt = null)
        {
            if (ElementsToPick.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return ElementsToPick.Select(id => new DB.Reference(id)).ToList();
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Reference
    {
        public Reference(ElementId elementId) { ElementId = elementId; }
        public Reference(Element element) : this(element.Id) { }
        public ElementId ElementId { get; }
    }
}
