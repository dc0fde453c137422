// Stand-in for Revit's API (MEP curves, connectors, insulation, curves and picks), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public double DistanceTo(XYZ source) => (this - source).GetLength();
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
        public XYZ CrossProduct(XYZ source) => new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        public bool IsAlmostEqualTo(XYZ source) => DistanceTo(source) < 1e-9;
        public double AngleTo(XYZ source) => Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(source) / (GetLength() * source.GetLength()))));
    }

    public abstract partial class Curve
    {
        public abstract XYZ GetEndPoint(int index);
        public abstract double Length { get; }
        public abstract XYZ Evaluate(double parameter, bool normalized);
    }

    public partial class Line : Curve
    {
        XYZ start, end;

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            if (endpoint1.IsAlmostEqualTo(endpoint2))
                throw new Exceptions.ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            return new Line { start = endpoint1, end = endpoint2 };
        }

        public XYZ Origin => start;
        public XYZ Direction => (end - start).Normalize();
        public override double Length => start.DistanceTo(end);
        public override XYZ GetEndPoint(int index) => index == 0 ? start : end;
        /// <summary>A normalized parameter runs from 0 to 1; otherwise it is the distance from the start.</summary>
        public override XYZ Evaluate(double parameter, bool normalized) => start + Direction * (normalized ? parameter * Length : parameter);
    }

    public partial class Location { }

    /// <summary>Setting the curve of an MEP curve moves its end connectors with it.</summary>
    public partial class LocationCurve : Location
    {
        Curve curve;
        internal Element Owner { get; set; }

        public LocationCurve(Curve curve) { this.curve = curve; }

        public Curve Curve
        {
            get => curve;
            set { Owner?.Document?.CheckModifiable(); curve = value; (Owner as MEPCurve)?.PlaceConnectors(); }
        }
    }

    public partial class LocationPoint : Location
    {
        public LocationPoint(XYZ point) { Point = point; }
        public XYZ Point { get; set; }
    }

    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }

    public partial class Category
    {
        public CategoryType CategoryType { get; set; } = CategoryType.Model;
    }

    public partial class Element
    {
        Location location;

        public Location Location
        {
            get => location;
            set { location = value; if (value is LocationCurve curve) { curve.Owner = this; (this as MEPCurve)?.PlaceConnectors(); } }
        }

        /// <summary>Stand-in only: the id of the element's type.</summary>
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId GetTypeId() => TypeId;

        /// <summary>A copy with the same class, name, category, type, parameters and location.</summary>
        internal virtual Element Copy()
        {
            var copy = (Element)Activator.CreateInstance(GetType(), true);
            copy.Name = Name;
            copy.Category = Category;
            copy.TypeId = TypeId;
            foreach (var parameter in parameters)
                copy.AddParameter(parameter.Clone());
            copy.Location = Location is LocationCurve curve ? new LocationCurve(curve.Curve) : Location is LocationPoint point ? new LocationPoint(point.Point) : null;
            return copy;
        }

        internal virtual void OnDeleted() { }
    }

    public partial class Parameter
    {
        internal Parameter Clone() => new Parameter(Definition, StorageType, value) { IsReadOnly = IsReadOnly };
    }

    public partial class Document
    {
        public ICollection<ElementId> Delete(ElementId elementId) => Delete(new List<ElementId> { elementId });

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            CheckModifiable();
            var deleted = new List<ElementId>();
            foreach (var id in elementIds.ToList())
            {
                if (!elements.TryGetValue(id, out var element))
                    continue;
                elements.Remove(id);
                element.OnDeleted();
                deleted.Add(id);
            }
            return deleted;
        }
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector OfCategory(BuiltInCategory category) { elements = elements.Where(e => e.Category?.BuiltInCategory == category); return this; }
        public FilteredElementCollector OfCategoryId(ElementId categoryId) { elements = elements.Where(e => e.Category?.Id == categoryId); return this; }
        public FilteredElementCollector WherePasses(ElementFilter filter) { elements = elements.Where(filter.PassesElement); return this; }
    }

    public abstract partial class ElementFilter
    {
        public abstract bool PassesElement(Element element);
    }

    public partial class ElementClassFilter : ElementFilter
    {
        readonly Type type;
        public ElementClassFilter(Type type) { this.type = type; }
        public override bool PassesElement(Element element) => type.IsInstanceOfType(element);
    }

    public partial class CopyPasteOptions { }

    public partial class Transaction
    {
        public TransactionStatus Start(string transactionName) => Start();
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>Copies the elements into the destination document; a copy is connected to nothing.</summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            destinationDocument.CheckModifiable();
            return elementsToCopy.Select(id => destinationDocument.AddElement(sourceDocument.GetElement(id).Copy()).Id).ToList();
        }
    }

    public enum ConnectorProfileType { Invalid = -1, Round = 0, Rectangular = 1, Oval = 2 }

    public enum ConnectorType { Invalid = 0, End = 1, Curve = 2, Physical = 19, Logical = 128 }

    /// <summary>A connector of an element: where it sits, its profile and the connectors joined to it.</summary>
    public partial class Connector
    {
        readonly List<Connector> refs = new List<Connector>();

        public Connector(Element owner) { Owner = owner; }

        public Element Owner { get; }
        public XYZ Origin { get; set; }
        public ConnectorType ConnectorType { get; set; } = ConnectorType.End;
        public ConnectorProfileType Shape { get; set; } = ConnectorProfileType.Round;
        public double Width { get; set; }
        public double Height { get; set; }
        public double Radius { get; set; }
        public MEPSystem MEPSystem => (Owner as MEPCurve)?.MEPSystem;

        public bool IsConnected => refs.Count > 0;
        public ConnectorSet AllRefs => new ConnectorSet(refs);

        public void ConnectTo(Connector connector)
        {
            if (refs.Contains(connector))
                return;
            refs.Add(connector);
            connector.refs.Add(this);
        }

        public void DisconnectFrom(Connector connector)
        {
            refs.Remove(connector);
            connector.refs.Remove(this);
        }

        internal void DisconnectAll()
        {
            foreach (var connector in refs.ToList())
                DisconnectFrom(connector);
        }
    }

    public partial class ConnectorSet : IEnumerable
    {
        readonly List<Connector> items;
        public ConnectorSet() { items = new List<Connector>(); }
        internal ConnectorSet(IEnumerable<Connector> connectors) { items = connectors.ToList(); }
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public void Insert(Connector connector) => items.Add(connector);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public partial class ConnectorManager
    {
        internal readonly List<Connector> items = new List<Connector>();
        public ConnectorManager(Element owner) { Owner = owner; }
        public Element Owner { get; }
        public ConnectorSet Connectors => new ConnectorSet(items);
    }

    public partial class MEPSystem : Element { }

    public partial class MEPCurveType : ElementType { }

    /// <summary>A duct, pipe, conduit or cable tray: a curve with one end connector at each end.</summary>
    public partial class MEPCurve : Element
    {
        public MEPCurve() { ConnectorManager = new ConnectorManager(this); }

        public ConnectorManager ConnectorManager { get; }
        public MEPSystem MEPSystem { get; set; }
        /// <summary>Stand-in only: the profile of the curve's connectors.</summary>
        public ConnectorProfileType Shape { get; set; } = ConnectorProfileType.Round;
        public double Diameter { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        internal void PlaceConnectors()
        {
            if (!(Location is LocationCurve location) || location.Curve == null)
                return;
            while (ConnectorManager.items.Count < 2)
                ConnectorManager.items.Add(new Connector(this));
            for (int i = 0; i < 2; i++)
            {
                var connector = ConnectorManager.items[i];
                var point = location.Curve.GetEndPoint(i);
                connector.Origin = new XYZ(point.X, point.Y, point.Z);
                connector.Shape = Shape;
                connector.Width = Width;
                connector.Height = Height;
                connector.Radius = Diameter / 2;
            }
        }

        internal override Element Copy()
        {
            var copy = (MEPCurve)base.Copy();
            copy.MEPSystem = MEPSystem;
            copy.Shape = Shape;
            copy.Diameter = Diameter;
            copy.Width = Width;
            copy.Height = Height;
            copy.PlaceConnectors();
            return copy;
        }

        internal override void OnDeleted()
        {
            foreach (var connector in ConnectorManager.items)
                connector.DisconnectAll();
        }
    }

    public partial class InsulationLiningType : ElementType { }

    /// <summary>Insulation or lining on a host duct or pipe.</summary>
    public partial class InsulationLiningBase : Element
    {
        public ElementId HostElementId { get; internal set; }
        public double Thickness { get; set; }

        public static ICollection<ElementId> GetInsulationIds(Document document, ElementId hostElementId) =>
            new FilteredElementCollector(document).OfClass(typeof(InsulationLiningBase)).Cast<InsulationLiningBase>()
                .Where(i => i.HostElementId == hostElementId).Select(i => i.Id).ToList();

        internal static T Create<T>(Document document, ElementId hostId, ElementId typeId, double thickness) where T : InsulationLiningBase, new()
        {
            document.CheckModifiable();
            if (!(document.GetElement(typeId) is InsulationLiningType))
                throw new Exceptions.ArgumentException("The insulation type id is not a valid insulation type.");
            if (!(document.GetElement(hostId) is Element host))
                throw new Exceptions.ArgumentException("The host element id is not valid.");
            return document.AddElement(new T { HostElementId = host.Id, TypeId = typeId, Thickness = thickness });
        }
    }

    public partial class DividedSurface : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;
        public ElementType GetElementType() => Document.GetElement(TypeId) as ElementType;
    }

    public partial class View3D : View { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctSystemType { UndefinedSystemType, SupplyAir, ReturnAir, ExhaustAir, OtherAir, Fitting, Global }

    public partial class Duct : MEPCurve
    {
        /// <summary>Stand-in only: the insulation type the duct's system asks for.</summary>
        public ElementId RequiredInsulationTypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId GetRequiredInsulationTypeId() => RequiredInsulationTypeId;
    }
    public partial class FlexDuct : MEPCurve { }
    public partial class DuctType : MEPCurveType { }

    public partial class MechanicalSystem : MEPSystem
    {
        public DuctSystemType SystemType { get; set; }
    }

    public partial class DuctInsulation : InsulationLiningBase
    {
        public static DuctInsulation Create(Document document, ElementId ductOrContentElementId, ElementId ductInsulationTypeId, double thickness) =>
            Create<DuctInsulation>(document, ductOrContentElementId, ductInsulationTypeId, thickness);
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class Pipe : MEPCurve { }
    public partial class FlexPipe : MEPCurve { }
    public partial class PipeType : MEPCurveType { }

    public partial class PipeInsulation : InsulationLiningBase
    {
        public static PipeInsulation Create(Document document, ElementId pipeOrContentElementId, ElementId pipeInsulationTypeId, double thickness) =>
            Create<PipeInsulation>(document, pipeOrContentElementId, pipeInsulationTypeId, thickness);
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    public partial class Conduit : MEPCurve { }
    public partial class CableTray : MEPCurve { }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class ArgumentsInconsistentException : ArgumentException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public void UpdateAllOpenViews() { }
    }

    public partial class ExternalEvent
    {
        /// <summary>Raise runs the handler at once, so no request is ever left pending.</summary>
        public bool IsPending => false;
    }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    public enum TaskDialogIcon { TaskDialogIconNone, TaskDialogIconWarning, TaskDialogIconError, TaskDialogIconInformation, TaskDialogIconShield }

    public partial class TaskDialog
    {
        readonly string title;
        public TaskDialog(string title) { this.title = title; }
        public string MainInstruction { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogResult DefaultButton { get; set; }
        public TaskDialogIcon MainIcon { get; set; }

        public TaskDialogResult Show()
        {
            Console.WriteLine($"[TaskDialog] {title}: {MainInstruction}");
            return DefaultButton;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public partial class Selection
    {
        /// <summary>Stand-in only: the element ids each PickObjects call will return, in order. An empty queue is an Esc.</summary>
        public Queue<IList<ElementId>> ObjectsToPick { get; } = new Queue<IList<ElementId>>();

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            if (ObjectsToPick.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return ObjectsToPick.Dequeue().Select(id => new Reference(id)).ToList();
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
    public partial class Family : Element
    {
        public Category FamilyCategory { get; set; }
        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(Document.Elements.OfType<FamilySymbol>().Where(s => s.Family == this).Select(s => s.Id));
    }

    public partial class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
        public bool IsActive { get; private set; }
        public void Activate() { Document.CheckModifiable(); IsActive = true; }
    }

    public partial class Instance : Element { }

    public partial class FamilyInstance : Instance
    {
        FamilySymbol symbol;
        public FamilyInstance() { MEPModel = new MEPModel(this); }
        public MEPModel MEPModel { get; }
        public FamilySymbol Symbol
        {
            get => symbol;
            set { Document?.CheckModifiable(); symbol = value; TypeId = value.Id; }
        }

        internal override void OnDeleted()
        {
            foreach (var connector in MEPModel.ConnectorManager.items)
                connector.DisconnectAll();
        }
    }

    public partial class MEPModel
    {
        public MEPModel(Element owner) { ConnectorManager = new ConnectorManager(owner); }
        public ConnectorManager ConnectorManager { get; }
        /// <summary>Stand-in only: the system the element belongs to.</summary>
        public MEPSystem AssociatedSystem { get; set; }
    }

    public partial class InternalDefinition : Definition
    {
        public InternalDefinition(string name, BuiltInParameter builtInParameter) : base(name, builtInParameter) { }
    }

    public enum DisplayUnitType { DUT_MILLIMETERS, DUT_METERS, DUT_DECIMAL_FEET }

    public static partial class UnitUtils
    {
        static double PerFoot(DisplayUnitType unit) => unit == DisplayUnitType.DUT_MILLIMETERS ? 304.8 : unit == DisplayUnitType.DUT_METERS ? 0.3048 : 1;
        public static double ConvertFromInternalUnits(double value, DisplayUnitType displayUnit) => value * PerFoot(displayUnit);
        public static double ConvertToInternalUnits(double value, DisplayUnitType displayUnit) => value / PerFoot(displayUnit);
    }

    public partial class Document
    {
        public Creation.Document Create => new Creation.Document(this);
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        readonly DB.Document document;
        internal Document(DB.Document document) { this.document = document; }

        /// <summary>An instance of the symbol at the point; it has the symbol's name parameter.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, DB.Structure.StructuralType structuralType)
        {
            document.CheckModifiable();
            var instance = document.AddElement(new FamilyInstance { Category = symbol.Category, Location = new LocationPoint(location) });
            instance.Symbol = symbol;
            instance.AddParameter(new Parameter(new InternalDefinition("Type Name", BuiltInParameter.SYMBOL_NAME_PARAM), StorageType.String, symbol.Name));
            return instance;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        /// <summary>Stand-in only: the elements each rectangle pick will return, in order. An empty queue is an Esc.</summary>
        public Queue<IList<Element>> ElementsToPickByRectangle { get; } = new Queue<IList<Element>>();

        public IList<Element> PickElementsByRectangle(string statusPrompt)
        {
            if (ElementsToPickByRectangle.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return ElementsToPickByRectangle.Dequeue();
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Arc : Curve
    {
        Plane plane;
        double radius, startAngle, endAngle;

        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle) =>
            new Arc { plane = plane, radius = radius, startAngle = startAngle, endAngle = endAngle };

        public XYZ Center => plane.Origin;
        public double Radius => radius;
        public override double Length => radius * (endAngle - startAngle);
        public override XYZ GetEndPoint(int index) => Evaluate(index, true);

        /// <summary>The point at the angle, measured in the arc's plane from an axis across its normal.</summary>
        public override XYZ Evaluate(double parameter, bool normalized)
        {
            var angle = normalized ? startAngle + parameter * (endAngle - startAngle) : startAngle + parameter / radius;
            var normal = plane.Normal;
            var x = (Math.Abs(normal.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX).CrossProduct(normal).Normalize();
            var y = normal.CrossProduct(x);
            return plane.Origin + x * (radius * Math.Cos(angle)) + y * (radius * Math.Sin(angle));
        }
    }

    public partial class CurveElement : Element
    {
        public Curve GeometryCurve { get; internal set; }
    }

    public partial class DetailCurve : CurveElement
    {
        public ElementId OwnerViewId { get; internal set; }
    }

    public partial class SpatialElement : Element { }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement { }
}

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        public DetailCurve NewDetailCurve(View view, Curve geometryCurve)
        {
            document.CheckModifiable();
            return document.AddElement(new DetailCurve { GeometryCurve = geometryCurve, OwnerViewId = view.Id });
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>The schemas of the session, by name and fields.</summary>
    public partial class Schema
    {
        static readonly List<Schema> schemas = new List<Schema>();

        internal Schema(Guid guid, string name, IEnumerable<string> fields)
        {
            GUID = guid;
            SchemaName = name;
            FieldNames = fields.ToList();
            schemas.Add(this);
        }

        public Guid GUID { get; }
        public string SchemaName { get; }
        internal List<string> FieldNames { get; }

        public static IList<Schema> ListSchemas() => schemas.ToList();
        public static Schema Lookup(Guid guid) => schemas.FirstOrDefault(s => s.GUID == guid);
    }

    public partial class SchemaBuilder
    {
        readonly Guid guid;
        readonly List<string> fields = new List<string>();
        string name;

        public SchemaBuilder(Guid guid) { this.guid = guid; }
        public SchemaBuilder SetSchemaName(string schemaName) { name = schemaName; return this; }
        public FieldBuilder AddSimpleField(string fieldName, Type fieldType) { fields.Add(fieldName); return new FieldBuilder(); }
        public Schema Finish() => Schema.Lookup(guid) ?? new Schema(guid, name, fields);
    }

    public partial class FieldBuilder { }

    /// <summary>The values of one schema's fields on an element.</summary>
    public partial class Entity
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Entity(Schema schema) { Schema = schema; }

        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        public void Set<T>(string fieldName, T value)
        {
            if (!Schema.FieldNames.Contains(fieldName))
                throw new Exceptions.ArgumentException($"The schema has no field {fieldName}.");
            values[fieldName] = value;
        }

        public T Get<T>(string fieldName) => values.TryGetValue(fieldName, out var value) ? (T)value : default;

        internal Entity Copy()
        {
            var copy = new Entity(Schema);
            foreach (var pair in values) copy.values[pair.Key] = pair.Value;
            return copy;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        readonly Dictionary<ExtensibleStorage.Schema, ExtensibleStorage.Entity> entities = new Dictionary<ExtensibleStorage.Schema, ExtensibleStorage.Entity>();

        /// <summary>The element's entity of the schema; a new, empty one when it has none.</summary>
        public ExtensibleStorage.Entity GetEntity(ExtensibleStorage.Schema schema) =>
            entities.TryGetValue(schema, out var entity) ? entity.Copy() : new ExtensibleStorage.Entity(schema);

        public void SetEntity(ExtensibleStorage.Entity entity)
        {
            Document?.CheckModifiable();
            entities[entity.Schema] = entity.Copy();
        }
    }
}
