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
        /// <summary>Stand-in only: the geometry the element shows.</summary>
        public List<GeometryObject> Geometry { get; } = new List<GeometryObject>();

        public ElementId GroupId { get; set; } = ElementId.InvalidElementId;
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;

        public GeometryElement get_Geometry(Options options) => new GeometryElement(Geometry);

        /// <summary>
        /// GetChangeTypeGeometry and GetChangeTypeParameter give the same change type here, one
        /// that fires on any modification. Revit fires the first only on geometry changes and the
        /// second only on the given parameter, whose id is ignored in this stub.
        /// </summary>
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.Addition;
        public static ChangeType GetChangeTypeGeometry() => ChangeType.Geometry;
        public static ChangeType GetChangeTypeParameter(ElementId parameterId) => ChangeType.Parameter;
    }

    public partial class Instance : Element { }

    public partial class FamilyInstance : Instance
    {
        /// <summary>
        /// The room is found through GetRoomAtPoint, which here tests only room bounding boxes.
        /// Revit tests the room's actual volume.
        /// </summary>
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
            Document.Elements.Where(e => ((e as FamilyInstance)?.Host == this || (e as Opening)?.Host == this) && (filter == null || filter.PassesFilter(e)))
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
    }

    public partial class Wall : HostObject { }
    public partial class Phase : Element { }

    public partial class Group : Element
    {
        /// <summary>
        /// The group element stays in the document here, and its members only lose their GroupId.
        /// In Revit, ungrouping deletes the group itself.
        /// </summary>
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

        /// <summary>
        /// A point counts as inside when it lies within the bounding box, faces included. Revit's
        /// room and space lookups test the boundary volume, so a point in the box but outside an
        /// L-shaped room is a hit here only.
        /// </summary>
        internal bool Contains(XYZ point) => BoundingBox != null && point != null
            && point.X >= BoundingBox.Min.X && point.X <= BoundingBox.Max.X
            && point.Y >= BoundingBox.Min.Y && point.Y <= BoundingBox.Max.Y
            && point.Z >= BoundingBox.Min.Z && point.Z <= BoundingBox.Max.Z;
    }

    public partial class Transaction
    {
        /// <summary>
        /// The name is ignored. Revit's Start(string) sets the transaction's name.
        /// </summary>
        public TransactionStatus Start(string name) => Start();
        public TransactionStatus GetStatus() => status;
    }

    public partial class Document
    {

        /// <summary>The room whose bounding box holds the point.</summary>
        public Room GetRoomAtPoint(XYZ point, Phase phase = null) =>
            Elements.OfType<Room>().FirstOrDefault(r => (phase == null || r.Phase == phase) && r.Contains(point));

        /// <summary>
        /// As with rooms, a space is chosen by its bounding box, and the first match wins where
        /// boxes overlap. Revit tests the space's volume.
        /// </summary>
        public Space GetSpaceAtPoint(XYZ point, Phase phase = null) =>
            Elements.OfType<Space>().FirstOrDefault(s => (phase == null || s.Phase == phase) && s.Contains(point));
    }

    public partial class XYZ
    {
        public XYZ Add(XYZ source) => this + source;
    }

    public abstract partial class Location { }

    public partial class LocationPoint : Location
    {
        public LocationPoint() { }
        public LocationPoint(XYZ point) { Point = point; }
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

    public abstract partial class Curve : GeometryObject { }

    // Filters: each passes an element or not; the collector keeps those that pass.
    public abstract partial class ElementSlowFilter : ElementFilter { }

    public partial class ElementCategoryFilter : ElementQuickFilter
    {
        readonly ElementId categoryId;
        readonly bool inverted;
        public ElementCategoryFilter(BuiltInCategory category, bool inverted = false) : this(new ElementId(category), inverted) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted = false) { this.categoryId = categoryId; this.inverted = inverted; }
        public override bool PassesFilter(Element element) => (element.Category?.Id == categoryId) != inverted;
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
        public override bool PassesFilter(Element element) => (element.Category != null && categoryIds.Contains(element.Category.Id)) != inverted;
    }

    public partial class ElementClassFilter : ElementQuickFilter
    {
        readonly Type type;
        public ElementClassFilter(Type type) { this.type = type; }
        public override bool PassesFilter(Element element) => type.IsInstanceOfType(element);
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            elements = elementIds.Select(document.GetElement).Where(e => e != null).ToList();
        }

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
        GridsLevelsReferencePlanes, Annotations, FloorsRoofsStructuralWalls, Views, DoorsWindows, DoorsOpeningsWindows,
        Rooms, RoomsSpacesZones, MEPAccessoriesFittingsSegmentsWires, MEPFixtures, MEPCalculations,
        MEPSystems, Structure, FreeStandingComponents, Rebar, Connections
    }

    /// <summary>What changes fire a trigger: additions, modifications, deletions, or several.</summary>
    public partial class ChangeType
    {
        readonly bool adds, modifies, deletes;
        ChangeType(bool adds, bool modifies, bool deletes) { this.adds = adds; this.modifies = modifies; this.deletes = deletes; }

        public static ChangeType Any { get; } = new ChangeType(true, true, true);
        public static ChangeType Addition { get; } = new ChangeType(true, false, false);
        public static ChangeType Deletion { get; } = new ChangeType(false, false, true);
        /// <summary>
        /// Geometry and Parameter are both plain modifications here. Revit tells geometry changes
        /// and parameter changes apart.
        /// </summary>
        public static ChangeType Geometry { get; } = new ChangeType(false, true, false);
        public static ChangeType Parameter { get; } = new ChangeType(false, true, false);

        public static ChangeType ConcatenateChangeTypes(ChangeType first, ChangeType second) =>
            new ChangeType(first.adds || second.adds, first.modifies || second.modifies, first.deletes || second.deletes);

        internal bool Fires(bool isAddition) => isAddition ? adds : modifies;
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        UpdaterId GetUpdaterId();
        ChangePriority GetChangePriority();
        string GetUpdaterName();
        string GetAdditionalInformation();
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

        /// <summary>
        /// isOptional is ignored. Revit keeps the flag so that a missing optional updater raises no
        /// warning when a document is opened.
        /// </summary>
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

        /// <summary>Stand-in only: the triggers of an updater.</summary>
        public static IList<(ElementFilter filter, ChangeType change)> GetTriggers(UpdaterId id) =>
            Get(id).Triggers.Select(t => (t.filter, t.change)).ToList();

        /// <summary>Stand-in only: forgets every registration (a new Revit session).</summary>
        public static void Reset() => registrations.Clear();

        /// <summary>
        /// Stand-in only: tells the registry that these elements were added or changed in the document.
        /// Each enabled updater runs once, with the ids one of its triggers passes, inside a transaction.
        /// </summary>
        public static void Changed(Document document, ICollection<ElementId> added, ICollection<ElementId> modified)
        {
            // Updaters run in the order they were registered, each in a transaction of its own.
            // Revit orders them by ChangePriority and runs them inside the transaction that is
            // committing.
            foreach (var registration in registrations.ToList())
            {
                if (!registration.Enabled)
                    continue;
                bool Fires(ElementId id, bool isAddition) => registration.Triggers.Any(t =>
                    (t.document == null || t.document == document)
                    && t.change.Fires(isAddition)
                    && t.filter.PassesFilter(document.GetElement(id)));
                var addedIds = added.Where(id => Fires(id, true)).ToList();
                var modifiedIds = modified.Where(id => Fires(id, false)).ToList();
                if (addedIds.Count + modifiedIds.Count == 0)
                    continue;
                using (var transaction = new Transaction(document, registration.Updater.GetUpdaterName()))
                {
                    transaction.Start();
                    // Deleted ids are always empty here, so Deletion triggers never fire. Revit
                    // reports deletions through UpdaterData.
                    registration.Updater.Execute(new UpdaterData(document, addedIds, modifiedIds, new List<ElementId>()));
                    transaction.Commit();
                }
            }
        }

        class ElementIdSetFilter : ElementFilter
        {
            readonly HashSet<ElementId> ids;
            public ElementIdSetFilter(ICollection<ElementId> ids) { this.ids = new HashSet<ElementId>(ids); }
            public override bool PassesFilter(Element element) => ids.Contains(element.Id);
        }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement { }

    public partial class RoomFilter : ElementSlowFilter
    {
        public override bool PassesFilter(Element element) => element is Room;
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Space : SpatialElement { }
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
        /// <summary>
        /// A fixed id for every caller. Revit gives the id of the add-in whose code is running.
        /// </summary>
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

        /// <summary>Stand-in only: with none to pick, the user clicks Finish instead of Esc.</summary>
        public bool FinishesWithNothing { get; set; }

        /// <summary>
        /// objectType and statusPrompt are ignored, and each pick gives whole-element references.
        /// In Revit, Face, Edge or PointOnElement picks give references to those subelements.
        /// </summary>
        public IList<DB.Reference> PickObjects(ObjectType objectType, string statusPrompt = null)
        {
            if (ElementsToPick.Count == 0 && FinishesWithNothing)
                return new List<DB.Reference>();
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
        public ElementId ElementId { get; }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>The project base point and the survey point: where they stand in the shared coordinates.</summary>
    public partial class BasePoint : Element
    {
        public bool IsShared { get; set; }
        public XYZ SharedPosition { get; set; } = XYZ.Zero;
    }

    public partial class ProjectLocation : Element
    {
        /// <summary>Stand-in only: the transform from internal to shared coordinates.</summary>
        public Transform TotalTransform { get; set; } = Transform.Identity;
        public Transform GetTotalTransform() => TotalTransform;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class LogicalAndFilter : ElementFilter
    {
        readonly List<ElementFilter> filters;
        public LogicalAndFilter(IList<ElementFilter> filters) { this.filters = filters.ToList(); }
        public override bool PassesFilter(Element element) => filters.All(f => f.PassesFilter(element));
    }

    public abstract partial class FilterRule
    {
        /// <summary>An element without the parameter fails the rule.</summary>
        internal abstract bool ElementPasses(Element element);
    }

    public partial class FilterStringRule : FilterRule
    {
        readonly ElementId parameterId;
        readonly Func<string, bool> test;
        internal FilterStringRule(ElementId parameterId, Func<string, bool> test) { this.parameterId = parameterId; this.test = test; }
        internal override bool ElementPasses(Element element) =>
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
        public override bool PassesFilter(Element element) => rules.All(r => r.ElementPasses(element)) != inverted;
    }

    public partial class FilteredElementCollector : IDisposable
    {
        public void Dispose() { }
    }

    public partial class Element
    {
        public IList<Parameter> GetOrderedParameters() => Parameters.ToList();
        public bool CanBeHidden(View view) => Category != null && !(this is View);
    }

    public partial class Category
    {
        public bool HasMaterialQuantities { get; set; } = true;
    }

    public partial class Parameter
    {
        /// <summary>
        /// A parameter that is not shared gives Guid.Empty here. Revit throws
        /// InvalidOperationException.
        /// </summary>
        public Guid GUID => (Definition as ExternalDefinition)?.GUID ?? Guid.Empty;
    }

    public partial class FamilyInstance
    {
        public bool CanRotate { get; set; }
    }

    /// <summary>Casts a ray down: the nearest element whose bounding box it meets (plan extent, top below the origin).</summary>
    public partial class ReferenceIntersector
    {
        readonly View3D view;
        /// <summary>
        /// Hits are found by element bounding boxes only, not by geometry.
        /// </summary>
        public ReferenceIntersector(View3D view) { this.view = view; }

        /// <summary>Without a filter, the nearest element below the point; with one, along the direction (Find).</summary>
        public ReferenceWithContext FindNearest(XYZ origin, XYZ direction) => filter != null ? Find(origin, direction).FirstOrDefault() :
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

    public partial class XYZ
    {
        public XYZ Subtract(XYZ source) => this - source;
        public static XYZ operator /(XYZ a, double d) => new XYZ(a.X / d, a.Y / d, a.Z / d);
    }

    public partial class Transform
    {
        /// <summary>A rotation by the angle about the axis through the origin (Rodrigues' formula).</summary>
        public static Transform CreateRotation(XYZ axis, double angle)
        {
            var k = axis.Normalize();
            XYZ Rotate(XYZ v) => v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            var rotation = Identity;
            rotation.BasisX = Rotate(XYZ.BasisX);
            rotation.BasisY = Rotate(XYZ.BasisY);
            rotation.BasisZ = Rotate(XYZ.BasisZ);
            return rotation;
        }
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

        /// <summary>
        /// Only metres, centimetres, millimetres and feet are known, and any other unit throws
        /// KeyNotFoundException. Revit converts between all its units.
        /// </summary>
        public static double Convert(double value, ForgeTypeId from, ForgeTypeId to) => value / perMetre[from] * perMetre[to];
        /// <summary>
        /// Only length counts as measurable here. Revit also counts area, volume and the other
        /// measurable specs.
        /// </summary>
        public static bool IsMeasurableSpec(ForgeTypeId specTypeId) => specTypeId == SpecTypeId.Length;
    }

    public partial class Units
    {
        /// <summary>
        /// The spec is ignored, so every spec reports millimetres whatever the project's units are.
        /// Revit returns each spec's own format options.
        /// </summary>
        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId) => new FormatOptions();
    }

    public partial class Document
    {
        public ProjectLocation ActiveProjectLocation { get; set; } = new ProjectLocation();
        public string FullPath { get; set; } = "";
    }


}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public event EventHandler<DB.Events.DocumentClosingEventArgs> DocumentClosing;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public bool IsValidObject => Document?.GetElement(Id) == this;
    }

    public partial class FamilyInstance
    {
        public XYZ HandOrientation { get; set; } = XYZ.BasisX;
        public bool HandFlipped { get; set; }
    }

    public partial class XYZ
    {
        public XYZ Negate() => -this;
    }

    public partial class UV
    {
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
    }

    /// <summary>A circular arc: its centre and radius; its end points at the start and end angles.</summary>
    public partial class Arc : Curve
    {
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            XYZ At(double angle) => center + xAxis * (radius * Math.Cos(angle)) + yAxis * (radius * Math.Sin(angle));
            return new Arc { Center = center, Radius = radius, start = At(startAngle), end = At(endAngle) };
        }
    }

    public partial class ParameterValueProvider
    {
        public ParameterValueProvider(ElementId parameter) { Parameter = parameter; }
        public ElementId Parameter { get; }
    }

    public abstract partial class FilterStringRuleEvaluator
    {
        internal abstract bool Evaluate(string value, string ruleString, bool caseSensitive);
    }

    public partial class FilterStringEquals : FilterStringRuleEvaluator
    {
        internal override bool Evaluate(string value, string ruleString, bool caseSensitive) =>
            string.Equals(value, ruleString, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
    }

    public partial class FilterStringRule
    {
        public FilterStringRule(ParameterValueProvider provider, FilterStringRuleEvaluator evaluator, string ruleString, bool caseSensitive)
            : this(provider.Parameter, value => evaluator.Evaluate(value, ruleString, caseSensitive)) { }
    }

    public partial class ElementParameterFilter
    {
        public ElementParameterFilter(FilterRule rule, bool inverted = false) : this(new List<FilterRule> { rule }, inverted) { }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Schema
    {
        public Field LookupField(string name) => GetField(name);
    }

    public partial class Entity
    {
        public Entity(Guid schemaGuid) : this(Schema.Lookup(schemaGuid)) { }
        public void Set<T>(Field field, T value) => Set(field.FieldName, value);
        public T Get<T>(Field field) => Get<T>(field.FieldName, null);
        public T Get<T>(Field field, ForgeTypeId unitTypeId) => Get<T>(field.FieldName, unitTypeId);
    }
}
