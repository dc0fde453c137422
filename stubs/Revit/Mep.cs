// Stand-in for Revit's API (MEP curves, fittings, connectors, systems, parameter bindings, levels, tags), written from this project's calls.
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
        public bool IsAlmostEqualTo(XYZ source) => DistanceTo(source) < 1e-9;
    }

    public partial class Element
    {
        /// <summary>Stand-in only: the box get_BoundingBox gives, in model coordinates.</summary>
        public BoundingBoxXYZ BoundingBox { get; set; }
        public Location Location { get; set; }

        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBox;
    }

    public partial class Location { }

    public partial class LocationPoint : Location
    {
        public XYZ Point { get; set; }
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>Moves the element's box and location point by the vector.</summary>
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            document.CheckModifiable();
            var element = document.GetElement(elementId);
            if (element.BoundingBox != null)
                element.BoundingBox = new BoundingBoxXYZ { Min = element.BoundingBox.Min + translation, Max = element.BoundingBox.Max + translation };
            if (element.Location is LocationPoint point)
                point.Point = point.Point + translation;
        }
    }

    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }

    public partial class Category
    {
        public CategoryType CategoryType { get; set; } = CategoryType.Model;
        public bool CanAddSubcategory { get; set; }
        public bool IsSubcategory { get; set; }
    }

    public partial class CategorySet : IEnumerable<Category>
    {
        readonly List<Category> items = new List<Category>();
        public bool Insert(Category category)
        {
            if (Contains(category)) return false;
            items.Add(category);
            return true;
        }
        public bool Contains(Category category) => items.Any(c => c.Id == category.Id);
        public IEnumerator<Category> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The categories of the elements the document holds.</summary>
    public partial class Categories : IEnumerable<Category>
    {
        readonly Document document;
        internal Categories(Document document) { this.document = document; }
        public IEnumerator<Category> GetEnumerator() =>
            document.Elements.Select(e => e.Category).Where(c => c != null).GroupBy(c => c.Id).Select(g => g.First()).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Document.Settings. Revit's class is named Settings; here that name would clash with the
    /// program's Properties.Settings in files that import both namespaces, and no caller names it.
    /// </summary>
    public partial class DocumentSettings
    {
        internal DocumentSettings(Document document) { Categories = new Categories(document); }
        public Categories Categories { get; }
    }

    public partial class Document
    {
        ApplicationServices.Application application;
        BindingMap parameterBindings;

        public ApplicationServices.Application Application
        {
            get => application ?? (application = new ApplicationServices.Application());
            set => application = value;
        }
        public DocumentSettings Settings => new DocumentSettings(this);
        public BindingMap ParameterBindings => parameterBindings ?? (parameterBindings = new BindingMap(this));
        public bool IsFamilyDocument { get; set; }
        public FamilyManager FamilyManager => IsFamilyDocument ? familyManager ?? (familyManager = new FamilyManager()) : null;
        FamilyManager familyManager;

        /// <summary>Stand-in only: the paths of the families loaded into the model.</summary>
        public List<string> LoadedFamilies { get; } = new List<string>();

        public bool LoadFamily(string filename)
        {
            CheckModifiable();
            if (!System.IO.File.Exists(filename) || LoadedFamilies.Contains(filename)) return false;
            LoadedFamilies.Add(filename);
            return true;
        }
    }

    public partial class FilteredElementCollector
    {
        /// <summary>The elements of the view: all but those hidden in it.</summary>
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = document.GetElement(viewId) as View;
            elements = document.Elements.Where(e => view == null || !view.IsHidden(e.Id)).ToList();
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            elements = elements.Where(filter.PassesFilter);
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            elements = elements.Where(e => e.Category?.BuiltInCategory == category);
            return this;
        }
    }

    public abstract partial class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    public partial class ElementMulticategoryFilter : ElementFilter
    {
        readonly ICollection<BuiltInCategory> categories;
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories) { this.categories = categories; }
        public override bool PassesFilter(Element element) => element.Category != null && categories.Contains(element.Category.BuiltInCategory);
    }

    public partial class Group : Element { }

    public partial class Element
    {
        /// <summary>Stand-in only: the id of the element's type.</summary>
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId GetTypeId() => TypeId;
    }

    public partial class Family : Element { }

    public partial class FamilySymbol : ElementType
    {
        public string FamilyName { get; set; } = "";
    }

    /// <summary>A tag of one element in a view, standing at its head position.</summary>
    public partial class IndependentTag : Element
    {
        ElementId taggedId;

        public XYZ TagHeadPosition { get; set; }
        public TagOrientation TagOrientation { get; set; }
        public bool HasLeader { get; set; }
        public ElementId OwnerViewId { get; private set; }
        public ICollection<ElementId> GetTaggedLocalElementIds() => new List<ElementId> { taggedId };

        public static IndependentTag Create(Document document, ElementId symbolId, ElementId ownerDBViewId, Reference referenceToTag,
            bool addLeader, TagOrientation tagOrientation, XYZ pnt)
        {
            document.CheckModifiable();
            return document.AddElement(new IndependentTag
            {
                TypeId = symbolId,
                taggedId = referenceToTag.ElementId,
                OwnerViewId = ownerDBViewId,
                HasLeader = addLeader,
                TagOrientation = tagOrientation,
                TagHeadPosition = pnt
            });
        }
    }

    public partial class Instance : Element { }

    public partial class FamilyInstance : Instance
    {
        MEPModel mepModel;
        public MEPModel MEPModel
        {
            get => mepModel;
            set { mepModel = value; if (value != null) value.ConnectorManager.Owner = this; }
        }
    }

    public partial class FabricationPart : Element { }

    public partial class MEPCurve : Element
    {
        public MEPCurve() { ConnectorManager = new ConnectorManager(this); }
        public ConnectorManager ConnectorManager { get; }
        public MEPSystem MEPSystem { get; set; }
    }

    public partial class MEPModel
    {
        public MEPModel() { ConnectorManager = new ConnectorManager(null); }
        public ConnectorManager ConnectorManager { get; }
    }

    public partial class MEPSystem : Element { }

    /// <summary>The MEP model of a duct or pipe fitting: its kind of part.</summary>
    public partial class MechanicalFitting : MEPModel
    {
        public PartType PartType { get; set; }
    }

    public enum PartType
    {
        Undefined, Normal, DuctMounted, JunctionBox, AttachesTo, BreaksInto, Elbow, Tee, Transition, Cross, Cap,
        TapPerpendicular, TapAdjustable, Offset, Union, PanelBoard, Transformer, SwitchBoard, OtherPanel,
        EquipmentSwitch, Switch, MultiPort, SpudPerpendicular, SpudAdjustable, EndCap, ValveBreaksInto,
        ValveNormal, PipeFlange, Wye, LateralTee, LateralCross, PipeMechanicalCoupling, ChannelCableTrayCross
    }

    public enum ConnectorProfileType { Invalid = -1, Round = 0, Rectangular = 1, Oval = 2 }

    /// <summary>A connector of a curve or a fitting: where it stands, and the system it belongs to.</summary>
    public partial class Connector
    {
        public XYZ Origin { get; set; }
        public double Angle { get; set; }
        public double Radius { get; set; }
        public ConnectorProfileType Shape { get; set; } = ConnectorProfileType.Round;
        public MEPSystem MEPSystem { get; set; }
        public Element Owner { get; internal set; }
    }

    public partial class ConnectorSet : IEnumerable<Connector>
    {
        readonly List<Connector> items = new List<Connector>();
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public void Insert(Connector connector) => items.Add(connector);
        public IEnumerator<Connector> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ConnectorManager
    {
        internal ConnectorManager(Element owner) { Owner = owner; }
        internal Element Owner { get; set; }
        public ConnectorSet Connectors { get; } = new ConnectorSet();

        /// <summary>Stand-in only: adds a connector at the point.</summary>
        public Connector AddConnector(XYZ origin)
        {
            var connector = new Connector { Origin = origin, Owner = Owner };
            Connectors.Insert(connector);
            return connector;
        }
    }

    public enum UnitType { UT_Undefined = -2, UT_Length = 0, UT_PipeSize = 33 }

    public partial class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId; }
        public string TypeId { get; }
    }

    public partial class FormatOptions
    {
        public ForgeTypeId GetUnitTypeId() => new ForgeTypeId("autodesk.unit.unit:millimeters-1.0.1");
    }

    /// <summary>The project's units: lengths in millimetres.</summary>
    public partial class Units
    {
        public FormatOptions GetFormatOptions(UnitType unitType) => new FormatOptions();
    }

    public partial class Document
    {
        public Units GetUnits() => new Units();
    }

    public static partial class UnitFormatUtils
    {
        /// <summary>A value in internal units (feet) as text in the project's units (millimetres).</summary>
        public static string Format(Units units, UnitType unitType, double value, bool maxAccuracy, bool forEditing) =>
            $"{Math.Round(value * 304.8, maxAccuracy ? 3 : 0)} mm";
    }

    public enum TagOrientation { Horizontal, Vertical, AnyModelDirection }

    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
    }

    public enum BuiltInParameterGroup : long { INVALID = -1, PG_DATA = -5000100, PG_MECHANICAL_AIRFLOW = -5000212 }

    public enum ParameterType { Invalid, Text, Integer, Number, Length }

    public partial class ExternalDefinition : Definition
    {
        /// <summary>Stand-in only: a definition of a shared parameter file and the kind of value it holds.</summary>
        public ExternalDefinition(string name, StorageType storageType) : base(name) { StorageType = storageType; }
        public StorageType StorageType { get; }
    }

    public partial class Definitions : IEnumerable<Definition>
    {
        readonly List<Definition> items = new List<Definition>();
        public Definition get_Item(string name) => items.FirstOrDefault(d => d.Name == name);
        /// <summary>Stand-in only: puts a definition into the group.</summary>
        public void Add(Definition definition) => items.Add(definition);
        public IEnumerator<Definition> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DefinitionGroup
    {
        internal DefinitionGroup(string name) { Name = name; }
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public partial class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        readonly List<DefinitionGroup> items = new List<DefinitionGroup>();
        public DefinitionGroup get_Item(string name) => items.FirstOrDefault(g => g.Name == name);
        public DefinitionGroup Create(string name)
        {
            var group = new DefinitionGroup(name);
            items.Add(group);
            return group;
        }
        public IEnumerator<DefinitionGroup> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A shared parameter file, held in memory.</summary>
    public partial class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public partial class Binding { }

    public partial class ElementBinding : Binding
    {
        public CategorySet Categories { get; set; } = new CategorySet();
    }

    public partial class InstanceBinding : ElementBinding { }

    /// <summary>The project parameters: a definition bound to categories gives their elements the parameter.</summary>
    public partial class BindingMap
    {
        readonly Document document;
        readonly Dictionary<Definition, Binding> bindings = new Dictionary<Definition, Binding>();

        internal BindingMap(Document document) { this.document = document; }

        public int Size => bindings.Count;
        public bool Contains(Definition key) => bindings.ContainsKey(key);
        public Binding get_Item(Definition key) => bindings.TryGetValue(key, out var b) ? b : null;

        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (Contains(key)) return false;
            return ReInsert(key, item, parameterGroup);
        }

        public bool ReInsert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            document.CheckModifiable();
            bindings[key] = item;
            var categories = (item as ElementBinding)?.Categories ?? new CategorySet();
            var storageType = (key as ExternalDefinition)?.StorageType ?? StorageType.String;
            foreach (var element in document.Elements.Where(e => e.Category != null && categories.Contains(e.Category) && e.LookupParameter(key.Name) == null).ToList())
                element.AddParameter(new Parameter(key, storageType));
            return true;
        }
    }

    public partial class FamilyParameter
    {
        internal FamilyParameter(Definition definition) { Definition = definition; }
        public Definition Definition { get; }
    }

    /// <summary>The parameters of a family document.</summary>
    public partial class FamilyManager
    {
        readonly List<FamilyParameter> parameters = new List<FamilyParameter>();
        public FamilyParameter get_Parameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);

        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            var parameter = new FamilyParameter(new Definition(parameterName));
            parameters.Add(parameter);
            return parameter;
        }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Duct : MEPCurve { }
    public partial class FlexDuct : MEPCurve { }
    public partial class MechanicalSystem : MEPSystem { }

    public enum TransitionType { Abrupt, Angular }

    /// <summary>The MEP model of a duct fitting or accessory, with the kind of its transition.</summary>
    public partial class DuctFittingAndAccessoryProperties : MechanicalFitting
    {
        public TransitionType TransitionType { get; set; }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class Pipe : MEPCurve { }
    public partial class FlexPipe : MEPCurve { }
    public partial class PipingSystem : MEPSystem { }
}

namespace Autodesk.Revit.DB.Electrical
{
    public partial class Conduit : MEPCurve { }
    public partial class CableTray : MEPCurve { }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class FailuresProcessingEventArgs : EventArgs { }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public string SharedParametersFilename { get; set; } = "";
        /// <summary>Stand-in only: the shared parameter file OpenSharedParameterFile gives (none by default).</summary>
        public DB.DefinitionFile SharedParameterFile { get; set; }
        public DB.DefinitionFile OpenSharedParameterFile() => SharedParameterFile;
        public Creation.Application Create { get; } = new Creation.Application();
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public DB.CategorySet NewCategorySet() => new DB.CategorySet();
        public DB.InstanceBinding NewInstanceBinding(DB.CategorySet categorySet) => new DB.InstanceBinding { Categories = categorySet };
    }
}

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog
    {
        readonly string title;
        public TaskDialog(string title) { this.title = title; }
        public string MainInstruction { get; set; }
        public TaskDialogResult Show() => Show(title, MainInstruction);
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
        /// <summary>Stand-in only: the elements the user will pick in the next PickObjects. Null is an Esc.</summary>
        public List<Element> ElementsToPick { get; set; }

        public IList<Reference> PickObjects(ObjectType objectType) => PickObjects(objectType, "");

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            var picked = ElementsToPick ?? throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            ElementsToPick = null;
            return picked.Where(e => selectionFilter == null || selectionFilter.AllowElement(e)).Select(e => new Reference(e)).ToList();
        }
    }
}
