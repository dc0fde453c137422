// Stand-in for Revit's API (parameter definitions and bindings, shared parameter files, categories), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum BuiltInParameterGroup : long
    {
        INVALID = -1,
        PG_DATA = -5000175,
        PG_TEXT = -5000123,
        PG_CONSTRAINTS = -5000119,
        PG_GEOMETRY = -5000101,
        PG_IDENTITY_DATA = -5000100,
        PG_MECHANICAL_AIRFLOW = -5000212,
    }

    /// <summary>A spec or group identifier; equal when the type ids are.</summary>
    public partial class ForgeTypeId : IEquatable<ForgeTypeId>
    {
        public bool Equals(ForgeTypeId other) => !(other is null) && other.TypeId == TypeId;
        public override bool Equals(object obj) => Equals(obj as ForgeTypeId);
        public override int GetHashCode() => (TypeId ?? "").GetHashCode();
        public static bool operator ==(ForgeTypeId a, ForgeTypeId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ForgeTypeId a, ForgeTypeId b) => !(a == b);
        public override string ToString() => TypeId;
    }

    public partial class Definition
    {
        ForgeTypeId dataType = new ForgeTypeId("");
        public BuiltInParameterGroup ParameterGroup { get; set; } = BuiltInParameterGroup.PG_DATA;
        public ForgeTypeId GetDataType() => dataType;
        /// <summary>Stand-in only: the definition's data type.</summary>
        public void SetDataType(ForgeTypeId type)
        {
            dataType = type;
            if (ParameterTypeOf(type) != ParameterType.Invalid)
                ParameterType = ParameterTypeOf(type);
        }
    }

    public partial class InternalDefinition : Definition
    {
        public InternalDefinition(string name, ElementId id = null) : base(name) { Id = id ?? ElementId.InvalidElementId; }
        public ElementId Id { get; internal set; }
    }

    public partial class ExternalDefinition : Definition
    {
        public ExternalDefinition(string name, Guid guid, ForgeTypeId dataType, bool visible = true) : base(name)
        {
            GUID = guid;
            Visible = visible;
            SetDataType(dataType);
        }
        public Guid GUID { get; }
        public bool Visible { get; }
        public DefinitionGroup OwnerGroup { get; internal set; }
    }

    public partial class Definitions : IEnumerable<Definition>
    {
        internal readonly List<Definition> items = new List<Definition>();
        public int Size => items.Count;
        public Definition get_Item(string name) => items.FirstOrDefault(d => d.Name == name);
        public IEnumerator<Definition> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DefinitionGroup
    {
        public DefinitionGroup(string name) { Name = name; }
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        internal readonly List<DefinitionGroup> items = new List<DefinitionGroup>();
        public int Size => items.Count;
        public DefinitionGroup get_Item(string name) => items.FirstOrDefault(g => g.Name == name);
        public IEnumerator<DefinitionGroup> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A shared parameter file: its *GROUP and *PARAM lines, read when the file is opened.</summary>
    public partial class DefinitionFile
    {
        public string Filename { get; }
        public DefinitionGroups Groups { get; } = new DefinitionGroups();

        internal DefinitionFile(string filename)
        {
            Filename = filename;
            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (var fields in File.ReadAllLines(filename).Select(line => line.Split('\t')))
            {
                if (fields[0] == "GROUP" && fields.Length > 2)
                    Groups.items.Add(groups[fields[1]] = new DefinitionGroup(fields[2]));
                else if (fields[0] == "PARAM" && fields.Length > 5 && groups.TryGetValue(fields[5], out var group))
                {
                    // The columns after the visible flag are never read, so UserModifiable stays
                    // true whatever the file holds. Revit takes that flag from the file.
                    var definition = new ExternalDefinition(fields[2], new Guid(fields[1]), new ForgeTypeId(fields[3]),
                        fields.Length <= 6 || fields[6] != "0") { OwnerGroup = group };
                    group.Definitions.items.Add(definition);
                }
            }
        }
    }

    public partial class Binding { }

    public partial class ElementBinding : Binding
    {
        public ElementBinding() { }
        public ElementBinding(CategorySet categories) { Categories = categories; }
        public CategorySet Categories { get; set; } = new CategorySet();
    }

    public partial class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public partial class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    public partial class CategorySet : IEnumerable<Category>
    {
        readonly List<Category> items = new List<Category>();
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public bool Insert(Category category)
        {
            if (Contains(category))
                return false;
            items.Add(category);
            return true;
        }
        public bool Contains(Category category) => items.Any(c => c.Id == category.Id);
        public IEnumerator<Category> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The document's parameter bindings, keyed by definition name.</summary>
    public partial class DefinitionBindingMap
    {
        internal readonly List<KeyValuePair<Definition, Binding>> entries = new List<KeyValuePair<Definition, Binding>>();
        internal Document Document;

        public int Size => entries.Count;
        public bool Contains(Definition key) => entries.Any(e => e.Key.Name == key.Name);
        public Binding get_Item(Definition key) => entries.FirstOrDefault(e => e.Key.Name == key.Name).Value;
        public DefinitionBindingMapIterator ForwardIterator() => new DefinitionBindingMapIterator(entries);

        /// <summary>
        /// Binding an ExternalDefinition here makes a plain ParameterElement, and the parameters it
        /// gives elements are not marked shared. Revit makes a shared parameter element that
        /// carries the definition's GUID.
        /// </summary>
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            Document?.CheckModifiable();
            if (Contains(key))
                return false;
            var internalDefinition = new InternalDefinition(key.Name) { ParameterGroup = parameterGroup };
            internalDefinition.SetDataType(key.GetDataType());
            if (Document != null)
            {
                var element = Document.AddElement(new ParameterElement(internalDefinition) { Name = key.Name });
                internalDefinition.Id = element.Id;
            }
            entries.Add(new KeyValuePair<Definition, Binding>(internalDefinition, item));
            AddToElements(internalDefinition, item);
            return true;
        }

        /// <summary>The elements of the binding's categories carry the parameter (text, integer or number, by its data type).</summary>
        void AddToElements(Definition definition, Binding item)
        {
            var categories = (item as ElementBinding)?.Categories;
            if (Document == null || categories == null)
                return;
            var storage = definition.StorageType;
            foreach (var element in Document.Elements.Where(e => e.Category != null && categories.Contains(e.Category) && e.LookupParameter(definition.Name) == null).ToList())
                element.AddParameter(new Parameter(definition, storage));
        }

        public bool Insert(Definition key, Binding item) => Insert(key, item, key.ParameterGroup);

        /// <summary>
        /// Elements of categories left out of the new binding keep the parameter here. Revit takes
        /// it off them.
        /// </summary>
        public bool ReInsert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            Document?.CheckModifiable();
            int index = entries.FindIndex(e => e.Key.Name == key.Name);
            if (index < 0)
                return false;
            entries[index].Key.ParameterGroup = parameterGroup;
            entries[index] = new KeyValuePair<Definition, Binding>(entries[index].Key, item);
            AddToElements(entries[index].Key, item);
            return true;
        }

        public bool ReInsert(Definition key, Binding item) => ReInsert(key, item, key.ParameterGroup);

        /// <summary>
        /// Elements keep the parameter after the binding is removed here, while in Revit they lose
        /// it.
        /// </summary>
        public bool Remove(Definition key)
        {
            Document?.CheckModifiable();
            return entries.RemoveAll(e => e.Key.Name == key.Name) > 0;
        }
    }

    public partial class BindingMap : DefinitionBindingMap { }

    public partial class DefinitionBindingMapIterator
    {
        readonly List<KeyValuePair<Definition, Binding>> entries;
        int index = -1;
        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> entries) { this.entries = entries.ToList(); }
        public void Reset() { index = -1; }
        public bool MoveNext() => ++index < entries.Count;
        public Definition Key => entries[index].Key;
        public object Current => entries[index].Value;
    }

    public partial class ParameterElement : Element
    {
        readonly Definition definition;
        public ParameterElement(Definition definition) { this.definition = definition; }
        public Definition GetDefinition() => definition;
    }

    public partial class ParameterFilterElement : Element
    {
        readonly List<ElementId> parameters;
        public ParameterFilterElement(params ElementId[] parameters) { this.parameters = parameters.ToList(); }
        public ICollection<ElementId> GetElementFilterParameters() => parameters;
    }

    public partial class ProjectInfo : Element { }

    public partial class Categories : IEnumerable
    {
        internal readonly List<Category> items = new List<Category>();
        public int Size => items.Count;
        public Category get_Item(BuiltInCategory category) => items.FirstOrDefault(c => c.BuiltInCategory == category);
        /// <summary>Stand-in only: gives the document a category.</summary>
        public void Add(Category category) => items.Add(category);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public partial class DocumentSettings
    {
        public Categories Categories { get; } = new Categories();
    }

    public partial class Category
    {
        public bool AllowsBoundParameters { get; set; } = true;
        /// <summary>
        /// Nothing ever fills this map, so a category has no subcategories here, unlike in Revit.
        /// </summary>
        public CategoryNameMap SubCategories { get; } = new CategoryNameMap();
    }

    public partial class CategoryNameMap : IEnumerable
    {
        readonly List<Category> items = new List<Category>();
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public partial class ElementIsElementTypeFilter : ElementFilter
    {
        readonly bool inverted;
        public ElementIsElementTypeFilter(bool inverted = false) { this.inverted = inverted; }
        public override bool PassesFilter(Element element) => (element is ElementType) != inverted;
    }

    public partial class FailureHandlingOptions
    {
        public bool ClearAfterRollback { get; private set; }
        public FailureHandlingOptions SetClearAfterRollback(bool clear) { ClearAfterRollback = clear; return this; }
    }

    public partial class Transaction
    {
        FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();
        public FailureHandlingOptions GetFailureHandlingOptions() => failureHandlingOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { failureHandlingOptions = options; }
        /// <summary>
        /// The options are ignored here. Revit applies them to the failures this commit raises.
        /// </summary>
        public TransactionStatus Commit(FailureHandlingOptions options) => Commit();
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector OfCategory(BuiltInCategory category) { elements = elements.Where(e => e.Category?.BuiltInCategory == category); return this; }
    }

    public partial class Parameter
    {
        public bool IsShared { get; set; }
    }

    public partial class Document
    {
        BindingMap parameterBindings;
        public BindingMap ParameterBindings => parameterBindings ?? (parameterBindings = new BindingMap { Document = this });
        public DocumentSettings Settings { get; } = new DocumentSettings();
        public ProjectInfo ProjectInformation => Elements.OfType<ProjectInfo>().FirstOrDefault();
        public bool IsFamilyDocument { get; set; }
        ApplicationServices.Application application;

        /// <summary>The application the document is open in; it lists the document among its documents.</summary>
        public ApplicationServices.Application Application
        {
            get { if (application == null) Application = new ApplicationServices.Application(); return application; }
            set { application = value; application?.Documents.Insert(this); }
        }

        /// <summary>Removes the element; a parameter element takes its binding with it, a group its members, a view the elements it owns.</summary>
        public ICollection<ElementId> Delete(ElementId id)
        {
            CheckModifiable();
            if (GetElement(id) is ParameterElement parameter)
                ParameterBindings.entries.RemoveAll(e => e.Key.Name == parameter.GetDefinition().Name);
            if (GetElement(id) is Group)
                foreach (var member in Elements.Where(e => e.GroupId == id).ToList())
                    elements.Remove(member.Id);
            if (GetElement(id) is View)
                foreach (var owned in Elements.Where(e => e.OwnerViewId == id).ToList())
                    elements.Remove(owned.Id);
            if (!elements.Remove(id))
                throw new Exceptions.ArgumentException("The element does not exist in the document.");
            // Only the given id comes back, although group members and owned elements are removed
            // too. Revit returns every deleted id.
            return new List<ElementId> { id };
        }
    }

    public static partial class LabelUtils
    {
        /// <summary>
        /// This gives the enum member's name, where Revit gives the localized label.
        /// GetLabelForSpec likewise gives the raw type id.
        /// </summary>
        public static string GetLabelFor(BuiltInParameterGroup group) => group.ToString();
        public static string GetLabelForSpec(ForgeTypeId spec) => spec.TypeId;
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        public string SharedParametersFilename { get; set; } = "";
        public Creation.Application Create { get; } = new Creation.Application();

        /// <summary>Reads the shared parameter file the application names; null when there is none.</summary>
        public DefinitionFile OpenSharedParameterFile() =>
            File.Exists(SharedParametersFilename) ? new DefinitionFile(SharedParametersFilename) : null;
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        public CategorySet NewCategorySet() => new CategorySet();
        public InstanceBinding NewInstanceBinding(CategorySet categories) => new InstanceBinding(categories);
        public TypeBinding NewTypeBinding(CategorySet categories) => new TypeBinding(categories);
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        /// <summary>
        /// This is null here when no document is active. In Revit it gives the application whatever
        /// is open.
        /// </summary>
        public ApplicationServices.Application Application => ActiveUIDocument?.Document.Application;
    }
}

namespace Autodesk.Revit.DB
{
    public partial class InternalDefinition
    {
        public bool VariesAcrossGroups { get; private set; }
        public void SetAllowVaryBetweenGroups(Document document, bool allowVaryBetweenGroups)
        {
            document.CheckModifiable();
            VariesAcrossGroups = allowVaryBetweenGroups;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog
    {
        public bool TitleAutoPrefix { get; set; }
        public string FooterText { get; set; }

        /// <summary>Writes its text to standard output and answers with the first of the buttons.</summary>
        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            Console.WriteLine($"[TaskDialog] {title}: {mainInstruction}");
            if (buttons.HasFlag(TaskDialogCommonButtons.Ok)) return TaskDialogResult.Ok;
            if (buttons.HasFlag(TaskDialogCommonButtons.Yes)) return TaskDialogResult.Yes;
            if (buttons.HasFlag(TaskDialogCommonButtons.No)) return TaskDialogResult.No;
            // Retry or Close alone still answer Cancel here, a button the dialog does not show.
            return TaskDialogResult.Cancel;
        }
    }
}

namespace Autodesk.Revit.DB
{
    /// <summary>A family's parameter; its values are kept per family type.</summary>
    public partial class FamilyParameter
    {
        public FamilyParameter(Definition definition, StorageType storageType, bool isInstance, Guid? guid = null)
        {
            Definition = definition;
            StorageType = storageType;
            IsInstance = isInstance;
            shared = guid;
        }
        readonly Guid? shared;
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsInstance { get; internal set; }
        public bool IsShared => shared.HasValue;
        public Guid GUID => shared ?? throw new Exceptions.InvalidOperationException("The parameter is not shared.");
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string Formula { get; internal set; }
        public bool IsDeterminedByFormula => !string.IsNullOrEmpty(Formula);
        public bool IsReporting { get; set; }
        public Element Element { get; internal set; }
    }

    public partial class FamilyParameterSet : IEnumerable
    {
        internal readonly List<FamilyParameter> items = new List<FamilyParameter>();
        public int Size => items.Count;
        public bool Contains(FamilyParameter parameter) => parameter != null && items.Contains(parameter);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public partial class FamilyType
    {
        internal readonly Dictionary<FamilyParameter, object> values = new Dictionary<FamilyParameter, object>();
        public FamilyType(string name) { Name = name; }
        public string Name { get; }
        public bool HasValue(FamilyParameter parameter) => values.ContainsKey(parameter);
        public string AsString(FamilyParameter parameter) => values.TryGetValue(parameter, out var v) ? v as string : null;
        public double? AsDouble(FamilyParameter parameter) => values.TryGetValue(parameter, out var v) && v is double d ? d : (double?)null;
        public int? AsInteger(FamilyParameter parameter) => values.TryGetValue(parameter, out var v) && v is int i ? i : (int?)null;
        public ElementId AsElementId(FamilyParameter parameter) => values.TryGetValue(parameter, out var v) ? v as ElementId : null;
        public string AsValueString(FamilyParameter parameter) =>
            values.TryGetValue(parameter, out var v) && v != null ? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) : null;
    }

    public partial class FamilyTypeSet : IEnumerable
    {
        internal readonly List<FamilyType> items = new List<FamilyType>();
        public int Size => items.Count;
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>A family document's parameters and types; values are set on the current type.</summary>
    public partial class FamilyManager
    {
        readonly Document document;
        internal FamilyManager(Document document) { this.document = document; }

        public FamilyParameterSet Parameters { get; } = new FamilyParameterSet();
        public FamilyTypeSet Types { get; } = new FamilyTypeSet();
        public FamilyType CurrentType { get; set; }

        /// <summary>Stand-in only: gives the family a type, which becomes the current one when there is none.</summary>
        public FamilyType NewType(string name)
        {
            var type = new FamilyType(name);
            Types.items.Add(type);
            CurrentType = CurrentType ?? type;
            return type;
        }

        public FamilyParameter get_Parameter(string name) => Parameters.items.FirstOrDefault(p => p.Definition.Name == name);
        public FamilyParameter get_Parameter(Guid guid) => Parameters.items.FirstOrDefault(p => p.IsShared && p.GUID == guid);
        public FamilyParameter get_Parameter(BuiltInParameter parameterId) => parameterId == BuiltInParameter.INVALID ? null : Parameters.items.FirstOrDefault(p => p.Definition.BuiltInParameter == parameterId);

        /// <summary>Stand-in only: gives the family a parameter.</summary>
        public FamilyParameter AddParameter(FamilyParameter parameter)
        {
            parameter.Element = new Element { Name = parameter.Definition.Name };
            document.AddElement(parameter.Element);
            parameter.Id = parameter.Element.Id;
            Parameters.items.Add(parameter);
            return parameter;
        }

        public FamilyParameter AddParameter(ExternalDefinition definition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            document.CheckModifiable();
            if (definition == null)
                throw new Exceptions.ArgumentNullException("familyDefinition");
            if (get_Parameter(definition.Name) != null)
                throw new Exceptions.InvalidOperationException("The family already has a parameter of this name.");
            var familyDefinition = new InternalDefinition(definition.Name) { ParameterGroup = parameterGroup };
            familyDefinition.SetDataType(definition.GetDataType());
            var storage = definition.StorageType;
            return AddParameter(new FamilyParameter(familyDefinition, storage, isInstance, definition.GUID));
        }

        public void RemoveParameter(FamilyParameter parameter)
        {
            document.CheckModifiable();
            Parameters.items.Remove(parameter);
            foreach (FamilyType type in Types)
                type.values.Remove(parameter);
        }

        public void MakeInstance(FamilyParameter parameter) { document.CheckModifiable(); parameter.IsInstance = true; }
        public void MakeType(FamilyParameter parameter) { document.CheckModifiable(); parameter.IsInstance = false; }
        /// <summary>
        /// Any text is kept as the formula here. Revit checks it and throws when it is not a valid
        /// formula.
        /// </summary>
        public void SetFormula(FamilyParameter parameter, string formula) { document.CheckModifiable(); parameter.Formula = formula; }

        public void Set(FamilyParameter parameter, string value) => SetValue(parameter, StorageType.String, value);
        public void Set(FamilyParameter parameter, double value) => SetValue(parameter, StorageType.Double, value);
        public void Set(FamilyParameter parameter, int value) => SetValue(parameter, StorageType.Integer, value);

        /// <summary>Numbers are read from the text in the invariant culture, as the stand-in keeps no units.</summary>
        public void SetValueString(FamilyParameter parameter, string value)
        {
            if (parameter.StorageType == StorageType.Double)
                Set(parameter, double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
            else if (parameter.StorageType == StorageType.Integer)
                Set(parameter, int.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
            else
                throw new Exceptions.InvalidOperationException("The parameter has no units.");
        }

        void SetValue(FamilyParameter parameter, StorageType storageType, object value)
        {
            document.CheckModifiable();
            if (parameter.StorageType != storageType)
                throw new Exceptions.ArgumentException("The value does not fit the parameter's storage type.");
            CurrentType.values[parameter] = value;
        }
    }

    public partial class Document
    {
        FamilyManager familyManager;
        public FamilyManager FamilyManager => IsFamilyDocument ? familyManager ?? (familyManager = new FamilyManager(this)) : null;
        public string PathName { get; set; } = "";
        public int SaveCount { get; private set; }
        /// <summary>
        /// This does nothing here. Revit updates the model's dependent data.
        /// </summary>
        public void Regenerate() { }
        /// <summary>Stand-in: tells the application (DocumentSaving) and counts the saves; the model is not written to disk.</summary>
        public void Save()
        {
            Application.RaiseDocumentSaving(new Events.DocumentSavingEventArgs(this));
            SaveCount++;
        }
    }

    public partial class ExternalDefinition
    {
        public bool UserModifiable { get; set; } = true;
    }

    public partial class DefinitionGroups
    {
        public DefinitionGroup Create(string name)
        {
            var group = new DefinitionGroup(name);
            items.Add(group);
            return group;
        }
    }
}
