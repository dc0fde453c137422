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
    }

    public partial class Parameter
    {
        /// <summary>Sets a number from its display text (invariant digits, no units).</summary>
        public bool SetValueString(string text)
        {
            // Text is read as plain invariant numbers without units, unlike Revit, which reads it
            // in the document's display units.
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
        /// <summary>
        /// Every element gets its own body row even when not itemized, with no sorting or
        /// filtering, and summary and footer are empty, unlike Revit.
        /// </summary>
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
        /// <summary>
        /// These throw for every section, the header too, whereas Revit lets header rows be
        /// inserted and removed.
        /// </summary>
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
        /// <summary>
        /// Set without a transaction check here; Revit throws when a document is changed outside a
        /// transaction.
        /// </summary>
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
            // No transaction check here, unlike Revit.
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
    public partial class Schema
    {
        public string Documentation { get; internal set; }
    }

    public partial class SchemaBuilder
    {
        public void SetDocumentation(string documentation) => schema.Documentation = documentation;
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
    public partial class Category
    {
        public static Category GetCategory(Document document, ElementId categoryId) =>
            document.Elements.Select(e => e.Category).FirstOrDefault(c => c != null && c.Id == categoryId)
            ?? (Enum.IsDefined(typeof(BuiltInCategory), categoryId.Value) ? new Category((BuiltInCategory)categoryId.Value, ((BuiltInCategory)categoryId.Value).ToString()) : null);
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

    public partial class Definitions
    {
        [System.Runtime.CompilerServices.IndexerName("ItemByName")]
        public Definition this[string name] => get_Item(name);

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            var definition = new ExternalDefinition(options.Name, options.GUID, options.DataType) { UserModifiable = options.UserModifiable };
            items.Add(definition);
            return definition;
        }
    }

    public partial class DefinitionGroups
    {
        [System.Runtime.CompilerServices.IndexerName("ItemByName")]
        public DefinitionGroup this[string name] => get_Item(name);
    }

    public partial class SharedParameterElement : Element
    {
        public Guid GuidValue { get; set; }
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
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public event EventHandler<DB.Events.DocumentSavingEventArgs> DocumentSaving;
        internal void RaiseDocumentSaving(DB.Events.DocumentSavingEventArgs e) => DocumentSaving?.Invoke(this, e);
    }
}
