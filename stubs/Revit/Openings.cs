// Stand-in for Revit's API (walls, floors, MEP curves, family instances, extensible storage, updaters, dockable panes), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        readonly Dictionary<Guid, Entity> entities = new Dictionary<Guid, Entity>();

        public string UniqueId { get; } = Guid.NewGuid().ToString();
        Location location;

        public Location Location
        {
            get => location;
            set { location = value; if (value is LocationCurve curve) curve.Owner = this; }
        }

        /// <summary>Stand-in only: the element's extent in model coordinates (null: none).</summary>
        public BoundingBoxXYZ BoundingBox { get; set; }

        /// <summary>The extent of a curve-driven element follows its curve and size; others keep their box.</summary>
        public virtual BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;

        public Entity GetEntity(Schema schema) => entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();

        public void SetEntity(Entity entity)
        {
            Document?.CheckModifiable();
            entities[entity.Schema.GUID] = entity;
        }

        public static ChangeType GetChangeTypeAny() => ChangeType.Any;
        public static ChangeType GetChangeTypeElementDeletion() => ChangeType.Deletion;
    }

    public partial class Document
    {
        public Creation.Document Create => new Creation.Document(this);

        public Element GetElement(string uniqueId) => Elements.FirstOrDefault(e => e.UniqueId == uniqueId);
    }

    public partial class Location { }

    public partial class LocationPoint : Location
    {
        public XYZ Point { get; set; }
    }

    /// <summary>Setting the curve of an MEP curve moves its end connectors with it.</summary>
    public partial class LocationCurve : Location
    {
        Curve curve;
        internal Element Owner { get; set; }

        public Curve Curve
        {
            get => curve;
            set { var old = curve; curve = value; if (old != null) (Owner as MEPCurve)?.MoveEnds(old, value); }
        }
    }

    public partial class Curve
    {
        protected XYZ start, end;
        public XYZ GetEndPoint(int index) => index == 0 ? start : end;
        /// <summary>
        /// For an Arc this gives the straight chord between its end points, whereas Revit gives the
        /// length along the curve.
        /// </summary>
        public double Length => (end - start).GetLength();
    }

    public partial class Line : Curve
    {
        public static Line CreateBound(XYZ start, XYZ end) => new Line { start = start, end = end };
        public XYZ Direction => (end - start).Normalize();
    }

    public partial class HostObject : Element { }
    public partial class Wall : HostObject { }
    public partial class Floor : HostObject { }

    /// <summary>A duct, pipe, tray or conduit: its box is its curve widened by half its size on each side.</summary>
    public partial class MEPCurve : Element
    {
        public double Diameter { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public override BoundingBoxXYZ get_BoundingBox(View view)
        {
            if (!(Location is LocationCurve lc))
                return BoundingBox;
            var a = lc.Curve.GetEndPoint(0);
            var b = lc.Curve.GetEndPoint(1);
            var r = Math.Max(Diameter, Math.Max(Width, Height)) / 2;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(Math.Min(a.X, b.X) - r, Math.Min(a.Y, b.Y) - r, Math.Min(a.Z, b.Z) - r),
                Max = new XYZ(Math.Max(a.X, b.X) + r, Math.Max(a.Y, b.Y) + r, Math.Max(a.Z, b.Z) + r)
            };
        }
    }

    public partial class Instance : Element { }

    public partial class FamilyInstance : Instance
    {
        public Element Host { get; set; }
    }

    public partial class Family : Element { }

    public partial class FamilySymbol : ElementType
    {
        public string FamilyName => Family?.Name ?? "";
        public bool IsActive { get; private set; }
        /// <summary>
        /// Sets the flag without a modifiable-document check; Revit needs an open transaction to
        /// activate a symbol.
        /// </summary>
        public void Activate() => IsActive = true;
    }

    public partial class View3D : View
    {
        BoundingBoxXYZ sectionBox;
        public bool IsSectionBoxActive { get; set; }
        public BoundingBoxXYZ GetSectionBox() => sectionBox;
        public void SetSectionBox(BoundingBoxXYZ box)
        {
            Document?.CheckModifiable();
            sectionBox = box;
            IsSectionBoxActive = true;
        }
    }

    public static partial class UnitTypeId
    {
        public static ForgeTypeId Custom { get; } = new ForgeTypeId("autodesk.unit.unit:custom");
    }

    /// <summary>What one committed transaction changed; a test builds it as Revit would.</summary>
    public partial class UpdaterData
    {
        readonly Document document;
        readonly ICollection<ElementId> added, modified, deleted;
        readonly IList<string> names;

        public UpdaterData(Document document, ICollection<ElementId> added, ICollection<ElementId> modified, ICollection<ElementId> deleted, params string[] transactionNames)
        {
            this.document = document;
            this.added = added;
            this.modified = modified;
            this.deleted = deleted;
            names = transactionNames;
        }

        public Document GetDocument() => document;
        public ICollection<ElementId> GetAddedElementIds() => added;
        public ICollection<ElementId> GetModifiedElementIds() => modified;
        public ICollection<ElementId> GetDeletedElementIds() => deleted;
        public IList<string> GetTransactionNames() => names;
    }

    public partial class LogicalOrFilter : ElementFilter
    {
        readonly IList<ElementFilter> filters;
        public LogicalOrFilter(IList<ElementFilter> filters) { this.filters = filters; }
        public override bool PassesFilter(Element element) => filters.Any(f => f.PassesFilter(element));
    }

}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType { NonStructural, Beam, Brace, Column, Footing, UnknownFraming }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Duct : MEPCurve { }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class Pipe : MEPCurve { }
}

namespace Autodesk.Revit.DB.Electrical
{
    public partial class CableTray : MEPCurve { }
    public partial class Conduit : MEPCurve { }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        readonly DB.Document document;
        internal Document(DB.Document document) { this.document = document; }

        /// <summary>Places the symbol at the point in the host; the instance gets its own copies of the symbol's parameters.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, DB.Structure.StructuralType structuralType)
        {
            document.CheckModifiable();
            if (!symbol.IsActive)
                throw new Exceptions.ArgumentException("The symbol is not active.");
            var instance = new FamilyInstance { Symbol = symbol, Host = host, Name = symbol.Name, Category = symbol.Category, Location = new LocationPoint { Point = location } };
            foreach (var p in symbol.Parameters)
                instance.AddParameter(new Parameter(p.Definition, p.StorageType));
            return document.AddElement(instance);
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public, Vendor, Application }

    /// <summary>A schema: its fields by name. Finished schemas are kept for the session.</summary>
    public partial class Schema
    {
        static readonly List<Schema> schemas = new List<Schema>();
        internal readonly List<Field> fields = new List<Field>();

        internal Schema(Guid guid) { GUID = guid; }
        internal static void Add(Schema schema)
        {
            if (schemas.Any(s => s.GUID == schema.GUID))
                throw new Exceptions.ArgumentException("A schema with this GUID already exists.");
            schemas.Add(schema);
        }

        public Guid GUID { get; }
        public string SchemaName { get; internal set; }
        public static IList<Schema> ListSchemas() => schemas.ToList();
        public static Schema Lookup(Guid guid) => schemas.FirstOrDefault(s => s.GUID == guid);
        public IList<Field> ListFields() => fields.ToList();
        public Field GetField(string name) => fields.FirstOrDefault(f => f.FieldName == name);
    }

    public partial class Field
    {
        internal Field(string name, Type type) { FieldName = name; ValueType = type; }
        public string FieldName { get; }
        public Type ValueType { get; }
    }

    public partial class FieldBuilder
    {
        internal FieldBuilder() { }
    }

    public partial class SchemaBuilder
    {
        readonly Schema schema;
        public SchemaBuilder(Guid guid) { schema = new Schema(guid); }
        public SchemaBuilder SetSchemaName(string name) { schema.SchemaName = name; return this; }
        /// <summary>
        /// The level is dropped, whereas Revit keeps read and write access levels on the schema.
        /// </summary>
        public SchemaBuilder SetReadAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) => this;
        public void SetVendorId(string vendorId) { }
        public void SetApplicationGUID(Guid guid) { }

        public FieldBuilder AddArrayField(string name, Type type)
        {
            schema.fields.Add(new Field(name, type));
            return new FieldBuilder();
        }

        public Schema Finish()
        {
            Schema.Add(schema);
            return schema;
        }
    }

    /// <summary>The values of one schema's fields on an element; a new Entity() is the invalid one.</summary>
    public partial class Entity
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Schema Schema { get; }
        public bool IsValid() => Schema != null;

        public void Set<T>(string fieldName, T value)
        {
            if (Schema?.GetField(fieldName) == null)
                throw new Exceptions.ArgumentException("No such field in the schema.");
            // Any value type is accepted here; Revit throws when the value's type does not match
            // the field's type.
            values[fieldName] = value;
        }

        public T Get<T>(string fieldName, ForgeTypeId unitTypeId)
        {
            if (Schema?.GetField(fieldName) == null)
                throw new Exceptions.ArgumentException("No such field in the schema.");
            // The unit argument is ignored, so no conversion happens; Revit converts a measurable
            // field's value to the given unit.
            return values.TryGetValue(fieldName, out var v) ? (T)v : default;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class DockablePaneId
    {
        public DockablePaneId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public override bool Equals(object obj) => obj is DockablePaneId d && d.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public enum DockPosition { Top, Left, Right, Bottom, Floating, Tabbed }

    public partial class DockablePaneState
    {
        public DockPosition DockPosition { get; set; }
    }

    /// <summary>The pane's content (a WPF element, typed object here) and its first state.</summary>
    public partial class DockablePaneProviderData
    {
        public object FrameworkElement { get; set; }
        public DockablePaneState InitialState { get; set; }
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public partial class DockablePane
    {
        bool shown;
        internal DockablePane(DockablePaneId id, string title) { Id = id; Title = title; }
        public DockablePaneId Id { get; }
        public string Title { get; }
        public bool IsShown() => shown;
        public void Show() => shown = true;
        public void Hide() => shown = false;
    }

    /// <summary>Panes registered during the session.</summary>
    public static partial class DockablePanes
    {
        internal static readonly Dictionary<DockablePaneId, DockablePane> Registered = new Dictionary<DockablePaneId, DockablePane>();
    }

    public partial class UIControlledApplication
    {
        public DB.AddInId ActiveAddInId { get; } = new DB.AddInId(new Guid("6F2A4C18-0D3B-4C55-9E3C-2B7B2B0C9A11"));

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            if (DockablePanes.Registered.ContainsKey(id))
                throw new Exceptions.ArgumentException("The pane is already registered.");
            // The data the provider fills is thrown away, whereas Revit shows the provider's
            // FrameworkElement in the pane.
            provider.SetupDockablePane(new DockablePaneProviderData());
            DockablePanes.Registered[id] = new DockablePane(id, title);
        }
    }

    public partial class UIApplication
    {
        public DockablePane GetDockablePane(DockablePaneId id) =>
            DockablePanes.Registered.TryGetValue(id, out var pane) ? pane : throw new Exceptions.InvalidOperationException("The pane is not registered.");
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentClosingEventArgs : EventArgs { }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class IdlingEventArgs : EventArgs { }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public event EventHandler<Events.IdlingEventArgs> Idling;

        /// <summary>Stand-in only: Revit is idle.</summary>
        public void RaiseIdling() => Idling?.Invoke(this, new Events.IdlingEventArgs());
    }
}
