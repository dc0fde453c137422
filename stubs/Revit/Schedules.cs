// Stand-in for Revit's API (schedules, their definitions, fields and table sections), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>Stand-in only: whether the document is a linked model.</summary>
        public bool IsLinked { get; set; }
    }

    public partial class Element
    {
        public Parameter get_Parameter(ElementId parameterId) => Parameters.FirstOrDefault(p => p.Id == parameterId);

        /// <summary>Stand-in only: the id of the element's type.</summary>
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId GetTypeId() => TypeId;
    }

    public partial class Transaction
    {
        public TransactionStatus Start(string name) => Start();
        public TransactionStatus GetStatus() => status;
    }

    public partial class Parameter
    {
        /// <summary>Sets a number from its display text (invariant digits, no units).</summary>
        public bool SetValueString(string text)
        {
            switch (StorageType)
            {
                case StorageType.Double:
                    return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) && Set(d);
                case StorageType.Integer:
                    return int.TryParse(text, out var i) && Set(i);
                default:
                    return false;
            }
        }
    }

    public partial class FilteredElementCollector
    {
        /// <summary>The elements a view shows: a schedule lists the elements of its category.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = (View)document.GetElement(viewId);
            elements = view is ViewSchedule schedule
                ? schedule.ScheduledElements().ToList()
                : document.Elements.Where(e => !(e is View) && !view.IsHidden(e.Id)).ToList();
        }
    }

    public partial class Definition
    {
        /// <summary>Stand-in only: the parameter's type (the API before 2022).</summary>
        public ParameterType ParameterType { get; set; } = ParameterType.Text;
    }

    public enum ParameterType { Invalid, Text, Integer, Number, Length, Area, Volume, Angle, URL, Material, YesNo, Currency, Speed, Image = 36 }

    public partial class ImageType : ElementType
    {
        /// <summary>Stand-in only: the picture the type holds.</summary>
        public System.Drawing.Bitmap Image { get; set; }
        public System.Drawing.Bitmap GetImage() => Image;
    }

    public partial class CategorySet : IEnumerable<Category>
    {
        readonly List<Category> categories = new List<Category>();
        public bool Insert(Category category)
        {
            if (categories.Contains(category)) return false;
            categories.Add(category);
            return true;
        }
        public int Size => categories.Count;
        public IEnumerator<Category> GetEnumerator() => categories.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Instance : Element { }

    public partial class FamilyInstance : Instance
    {
        /// <summary>Stand-in only: the ids of the nested shared families.</summary>
        public List<ElementId> SubComponentIds { get; } = new List<ElementId>();
        public ICollection<ElementId> GetSubComponentIds() => SubComponentIds.ToList();
    }

    public partial class TableView : View { }

    /// <summary>A schedule: its rows are the non-type elements of its category, its columns the visible fields.</summary>
    public partial class ViewSchedule : TableView
    {
        public ViewSchedule() { ViewType = ViewType.Schedule; Definition = new ScheduleDefinition(this); }

        public ScheduleDefinition Definition { get; }
        public bool IsTemplate { get; set; }
        public bool IsTitleblockRevisionSchedule { get; set; }

        public TableData GetTableData() => new TableData(this);

        public string GetCellText(SectionType sectionType, int row, int column) =>
            GetTableData().GetSectionData(sectionType).GetCellText(row, column);

        internal IEnumerable<Element> ScheduledElements() =>
            Document.Elements.Where(e => !(e is ElementType) && !(e is View) && e.Category != null && e.Category.Id == Definition.CategoryId);
    }

    public enum SectionType { None = -1, Header = 0, Body = 1, Summary = 2, Footer = 3 }

    public enum CellType { Text = 0, Parameter = 1, ParameterText = 2, CalculatedValue = 3, CombinedParameter = 4, Inherited = 5 }

    public partial class TableData
    {
        readonly ViewSchedule schedule;
        internal TableData(ViewSchedule schedule) { this.schedule = schedule; }
        public TableSectionData GetSectionData(SectionType sectionType) => new TableSectionData(schedule, sectionType);
    }

    /// <summary>
    /// A section computed from the schedule: the header holds the title; the body holds the column
    /// headings (when shown) and one row per element, itemized.
    /// </summary>
    public partial class TableSectionData
    {
        readonly ViewSchedule schedule;
        readonly SectionType section;

        internal TableSectionData(ViewSchedule schedule, SectionType section)
        {
            this.schedule = schedule;
            this.section = section;
        }

        List<ScheduleField> Columns => schedule.Definition.Fields.Where(f => !f.IsHidden).ToList();
        List<Element> Rows => schedule.ScheduledElements().ToList();
        int HeadingRows => schedule.Definition.ShowHeaders ? 1 : 0;

        public int NumberOfColumns => Columns.Count;
        public int NumberOfRows => section == SectionType.Header ? 1 : section == SectionType.Body ? HeadingRows + Rows.Count : 0;
        public int FirstRowNumber => 0;
        public int LastRowNumber => NumberOfRows - 1;
        public int FirstColumnNumber => 0;
        public int LastColumnNumber => NumberOfColumns - 1;

        public string GetCellText(int row, int column)
        {
            if (section == SectionType.Header)
                return row == 0 && column == 0 ? schedule.Name : "";
            if (section != SectionType.Body || row < 0 || row >= NumberOfRows || column < 0 || column >= NumberOfColumns)
                return "";
            var field = Columns[column];
            if (row < HeadingRows)
                return field.ColumnHeading;
            var parameter = field.FindParameter(Rows[row - HeadingRows]);
            return parameter == null ? "" : parameter.StorageType == StorageType.String ? parameter.AsString() ?? "" : parameter.AsValueString() ?? "";
        }

        /// <summary>Rows and columns of a schedule's body come from its fields and elements; they can't be edited.</summary>
        public void InsertRow(int row) => throw new Exceptions.InvalidOperationException("Rows can't be inserted into this section.");
        public void RemoveRow(int row) => throw new Exceptions.InvalidOperationException("Rows can't be removed from this section.");
        public void RemoveColumn(int column) => throw new Exceptions.InvalidOperationException("Columns can't be removed from this section.");

        public CellType GetCellType(int row, int column) =>
            section == SectionType.Body && row >= HeadingRows ? CellType.Parameter : CellType.Text;

        public ElementId GetCellParamId(int row, int column) =>
            section == SectionType.Body && column >= 0 && column < NumberOfColumns ? Columns[column].ParameterId : ElementId.InvalidElementId;
    }

    public enum ScheduleFieldType { Instance = 1, ElementType = 2, Count = 3 }

    public partial class ScheduleFieldId : IEquatable<ScheduleFieldId>
    {
        public ScheduleFieldId(int id) { IntegerValue = id; }
        public int IntegerValue { get; }
        public bool Equals(ScheduleFieldId other) => !(other is null) && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ScheduleFieldId);
        public override int GetHashCode() => IntegerValue;
        public static bool operator ==(ScheduleFieldId a, ScheduleFieldId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ScheduleFieldId a, ScheduleFieldId b) => !(a == b);
    }

    public partial class SchedulableField
    {
        public SchedulableField(ScheduleFieldType fieldType, ElementId parameterId)
        {
            FieldType = fieldType;
            ParameterId = parameterId;
        }
        public ScheduleFieldType FieldType { get; }
        public ElementId ParameterId { get; }
    }

    /// <summary>The fields of a schedule, in column order, and the category it lists.</summary>
    public partial class ScheduleDefinition
    {
        readonly ViewSchedule schedule;
        int nextFieldId;

        internal ScheduleDefinition(ViewSchedule schedule) { this.schedule = schedule; }

        internal List<ScheduleField> Fields { get; } = new List<ScheduleField>();
        internal Document Document => schedule.Document;

        public string Name => schedule.Name;
        public ElementId CategoryId { get; set; } = ElementId.InvalidElementId;
        bool isItemized = true;
        public bool IsItemized
        {
            get => isItemized;
            set { Document?.CheckModifiable(); isItemized = value; }
        }
        public bool ShowHeaders { get; set; } = true;

        public int GetFieldCount() => Fields.Count;
        public ScheduleField GetField(int index) => Fields[index];
        public ScheduleField GetField(ScheduleFieldId fieldId) => Fields.FirstOrDefault(f => f.FieldId == fieldId);
        public IList<ScheduleFieldId> GetFieldOrder() => Fields.Select(f => f.FieldId).ToList();

        /// <summary>The parameters the listed elements carry, one field each.</summary>
        public IList<SchedulableField> GetSchedulableFields() =>
            schedule.ScheduledElements().SelectMany(e => e.Parameters).Select(p => p.Id).Distinct()
                .Select(id => new SchedulableField(ScheduleFieldType.Instance, id)).ToList();

        public ScheduleField AddField(ScheduleFieldType fieldType, ElementId parameterId) =>
            InsertField(new SchedulableField(fieldType, parameterId), Fields.Count);

        public ScheduleField AddField(SchedulableField schedulableField) => InsertField(schedulableField, Fields.Count);

        public ScheduleField InsertField(SchedulableField schedulableField, int index)
        {
            Document?.CheckModifiable();
            var field = new ScheduleField(this, new ScheduleFieldId(nextFieldId++), schedulableField);
            Fields.Insert(index, field);
            return field;
        }

        public void RemoveField(ScheduleFieldId fieldId)
        {
            Document?.CheckModifiable();
            Fields.RemoveAll(f => f.FieldId == fieldId);
        }
    }

    public partial class ScheduleField
    {
        readonly ScheduleDefinition definition;
        readonly SchedulableField schedulableField;
        string columnHeading;

        internal ScheduleField(ScheduleDefinition definition, ScheduleFieldId fieldId, SchedulableField schedulableField)
        {
            this.definition = definition;
            this.schedulableField = schedulableField;
            FieldId = fieldId;
        }

        public ScheduleFieldId FieldId { get; }
        public ElementId ParameterId => schedulableField.ParameterId;
        public ScheduleFieldType FieldType => schedulableField.FieldType;
        bool isHidden;
        public bool IsHidden
        {
            get => isHidden;
            set { definition.Document?.CheckModifiable(); isHidden = value; }
        }
        public double SheetColumnWidth { get; set; }

        public string ColumnHeading
        {
            get => columnHeading ?? GetName();
            set => columnHeading = value;
        }

        public int FieldIndex => definition.Fields.IndexOf(this);

        /// <summary>The name of the field's parameter, taken from any element that carries it.</summary>
        public string GetName() =>
            definition.Document?.Elements.SelectMany(e => e.Parameters).FirstOrDefault(p => p.Id == ParameterId)?.Definition.Name ?? "";

        public SchedulableField GetSchedulableField() => schedulableField;

        internal Parameter FindParameter(Element element)
        {
            var parameter = element.Parameters.FirstOrDefault(p => p.Id == ParameterId);
            if (parameter != null || FieldType == ScheduleFieldType.Instance && element.GetTypeId() == ElementId.InvalidElementId)
                return parameter;
            return element.Document?.GetElement(element.GetTypeId())?.Parameters.FirstOrDefault(p => p.Id == ParameterId);
        }
    }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public enum AccessLevel { Public = 1, Vendor = 2, Application = 3 }

    /// <summary>Schemas live for the session, by GUID, as in Revit.</summary>
    public partial class Schema
    {
        static readonly Dictionary<Guid, Schema> schemas = new Dictionary<Guid, Schema>();
        internal Schema(Guid guid, string name, IEnumerable<string> fieldNames)
        {
            GUID = guid;
            SchemaName = name;
            FieldNames = fieldNames.ToList();
        }
        public Guid GUID { get; }
        public string SchemaName { get; }
        internal List<string> FieldNames { get; }
        public static Schema Lookup(Guid guid) => schemas.TryGetValue(guid, out var schema) ? schema : null;
        internal static Schema Register(Schema schema)
        {
            if (schemas.ContainsKey(schema.GUID))
                throw new Exceptions.ArgumentException("A schema with this GUID already exists.");
            return schemas[schema.GUID] = schema;
        }
    }

    public partial class SchemaBuilder
    {
        readonly Guid guid;
        readonly List<string> fields = new List<string>();
        string name = "";
        public SchemaBuilder(Guid guid) { this.guid = guid; }
        public SchemaBuilder SetReadAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetWriteAccessLevel(AccessLevel level) => this;
        public SchemaBuilder SetVendorId(string vendorId) => this;
        public SchemaBuilder SetDocumentation(string documentation) => this;
        public SchemaBuilder SetSchemaName(string schemaName) { name = schemaName; return this; }
        public SchemaBuilder AddSimpleField(string fieldName, Type type) { fields.Add(fieldName); return this; }
        public Schema Finish() => Schema.Register(new Schema(guid, name, fields));
    }

    public partial class Entity
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Entity() { }
        public Entity(Schema schema) { Schema = schema; }
        public Schema Schema { get; }
        public bool IsValid() => Schema != null;
        public T Get<T>(string fieldName) => values.TryGetValue(fieldName, out var value) ? (T)value : default(T);
        public void Set<T>(string fieldName, T value)
        {
            if (Schema == null || !Schema.FieldNames.Contains(fieldName))
                throw new Exceptions.ArgumentException("The field is not in the entity's schema.");
            values[fieldName] = value;
        }
    }

    /// <summary>An element that only carries entities.</summary>
    public partial class DataStorage : Element
    {
        public static DataStorage Create(Document document)
        {
            document.CheckModifiable();
            return document.AddElement(new DataStorage());
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        readonly Dictionary<Guid, ExtensibleStorage.Entity> entities = new Dictionary<Guid, ExtensibleStorage.Entity>();

        public ExtensibleStorage.Entity GetEntity(ExtensibleStorage.Schema schema) =>
            entities.TryGetValue(schema.GUID, out var entity) ? entity : new ExtensibleStorage.Entity();

        public void SetEntity(ExtensibleStorage.Entity entity)
        {
            Document?.CheckModifiable();
            entities[entity.Schema.GUID] = entity;
        }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        BindingMap parameterBindings;
        ApplicationServices.Application application;

        public ApplicationServices.Application Application
        {
            get => application ?? (application = new ApplicationServices.Application());
            set => application = value;
        }

        /// <summary>Which categories each project or shared parameter is bound to.</summary>
        public BindingMap ParameterBindings => parameterBindings ?? (parameterBindings = new BindingMap(this));
    }

    public partial class Category
    {
        public static Category GetCategory(Document document, ElementId categoryId) =>
            document.Elements.Select(e => e.Category).FirstOrDefault(c => c != null && c.Id == categoryId)
            ?? (Enum.IsDefined(typeof(BuiltInCategory), categoryId.Value) ? new Category((BuiltInCategory)categoryId.Value, ((BuiltInCategory)categoryId.Value).ToString()) : null);
    }

    public partial class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public ForgeTypeId(string typeId) { TypeId = typeId ?? ""; }
        public string TypeId { get; }
        public bool Equals(ForgeTypeId other) => !(other is null) && other.TypeId == TypeId;
        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
        public override int GetHashCode() => TypeId.GetHashCode();
    }

    public static partial class SpecTypeId
    {
        public static partial class String
        {
            public static ForgeTypeId Text { get; } = new ForgeTypeId("autodesk.spec:spec.string-2.0.0");
        }
    }

    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId dataType) { Name = name; DataType = dataType; }
        public string Name { get; set; }
        public ForgeTypeId DataType { get; set; }
        public bool UserModifiable { get; set; } = true;
        public Guid GUID { get; set; } = Guid.NewGuid();
    }

    public partial class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, Guid guid) : base(name) { GUID = guid; }
        public Guid GUID { get; }
    }

    public partial class Definitions : IEnumerable<Definition>
    {
        readonly List<Definition> items = new List<Definition>();
        public Definition this[string name] => items.FirstOrDefault(d => d.Name == name);
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            var definition = new ExternalDefinition(options.Name, options.GUID);
            items.Add(definition);
            return definition;
        }
        public IEnumerator<Definition> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DefinitionGroup
    {
        public DefinitionGroup(string name) { Name = name; }
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        readonly List<DefinitionGroup> items = new List<DefinitionGroup>();
        public DefinitionGroup this[string name] => items.FirstOrDefault(g => g.Name == name);
        public DefinitionGroup Create(string name)
        {
            var group = new DefinitionGroup(name);
            items.Add(group);
            return group;
        }
        public IEnumerator<DefinitionGroup> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The shared parameter file, held in memory.</summary>
    public partial class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public partial class Binding { }

    public partial class ElementBinding : Binding
    {
        public ElementBinding(CategorySet categories) { Categories = categories; }
        public CategorySet Categories { get; set; }
    }

    public partial class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>Binding a shared parameter puts its element into the document and the parameter on the bound elements.</summary>
    public partial class BindingMap
    {
        readonly Document document;
        readonly Dictionary<Definition, Binding> entries = new Dictionary<Definition, Binding>();
        internal BindingMap(Document document) { this.document = document; }

        public bool Insert(Definition key, Binding item)
        {
            document.CheckModifiable();
            if (entries.ContainsKey(key)) return false;
            entries[key] = item;
            if (key is ExternalDefinition external && SharedParameterElement.Lookup(document, external.GUID) == null)
                document.AddElement(new SharedParameterElement(external));
            var categories = (item as ElementBinding)?.Categories?.Select(c => c.Id).ToList() ?? new List<ElementId>();
            foreach (var element in document.Elements.Where(e => !(e is ElementType) && e.Category != null && categories.Contains(e.Category.Id)).ToList())
                element.AddParameter(new Parameter(key, StorageType.String));
            return true;
        }
    }

    public enum BuiltInParameterGroup : long { INVALID = -1, PG_DATA = -5000100 }

    public partial class BindingMap
    {
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup) => Insert(key, item);

        public bool Remove(Definition key)
        {
            document.CheckModifiable();
            return entries.Remove(key);
        }
    }

    public partial class Document
    {
        /// <summary>Stand-in only: whether it is a family document, and its file.</summary>
        public bool IsFamilyDocument { get; set; }
        public string PathName { get; set; } = "";

        /// <summary>Saving tells the application first (DocumentSaving), as Revit does.</summary>
        public void Save()
        {
            Application.RaiseDocumentSaving(new Events.DocumentSavingEventArgs(this));
        }
    }

    public partial class AddInId
    {
        public AddInId(Guid guid) { GUID = guid; }
        public Guid GUID { get; }
    }

    public partial class SharedParameterElement : Element
    {
        internal SharedParameterElement(ExternalDefinition definition) { Name = definition.Name; GuidValue = definition.GUID; }
        public Guid GuidValue { get; }
        public static SharedParameterElement Lookup(Document document, Guid guid) =>
            document.Elements.OfType<SharedParameterElement>().FirstOrDefault(e => e.GuidValue == guid);
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class RevitAPIPreDocEventArgs : EventArgs
    {
        public RevitAPIPreDocEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public partial class DocumentSavingEventArgs : RevitAPIPreDocEventArgs
    {
        public DocumentSavingEventArgs(Document document) : base(document) { }
    }

    public partial class DocumentClosingEventArgs : RevitAPIPreDocEventArgs
    {
        public DocumentClosingEventArgs(Document document) : base(document) { }
    }

    public partial class DocumentChangedEventArgs : EventArgs
    {
        public DocumentChangedEventArgs(Document document) { Document = document; }
        public Document GetDocument() => Document;
        internal Document Document { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public event EventHandler<DB.Events.DocumentSavingEventArgs> DocumentSaving;
        internal void RaiseDocumentSaving(DB.Events.DocumentSavingEventArgs e) => DocumentSaving?.Invoke(this, e);

        /// <summary>Stand-in only: the open documents.</summary>
        public DB.DocumentSet Documents { get; } = new DB.DocumentSet();

        public Creation.Application Create { get; } = new Creation.Application();

        /// <summary>Stand-in only: the shared parameter file Revit is set to, if any.</summary>
        public DB.DefinitionFile SharedParameterFile { get; set; }
        public DB.DefinitionFile OpenSharedParameterFile() => SharedParameterFile;
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public DB.CategorySet NewCategorySet() => new DB.CategorySet();
        public DB.InstanceBinding NewInstanceBinding(DB.CategorySet categories) => new DB.InstanceBinding(categories);
    }
}

namespace Autodesk.Revit.DB
{
    public partial class DocumentSet : IEnumerable<Document>
    {
        readonly List<Document> documents = new List<Document>();
        public bool Insert(Document document) { if (documents.Contains(document)) return false; documents.Add(document); return true; }
        public int Size => documents.Count;
        public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
