// Stand-in for Revit's API (Document, elements, parameters, transactions), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(int id) { Value = id; }
        public ElementId(long id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (long)category; }
        public ElementId(BuiltInParameter parameter) { Value = (long)parameter; }

        public long Value { get; }
        public int IntegerValue => (int)Value;

        public bool Equals(ElementId other) => !(other is null) && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public int CompareTo(ElementId other) => Value.CompareTo(other.Value);
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
        public override string ToString() => Value.ToString();
    }

    /// <summary>An open model: its elements by id, its active view and the transaction open on it.</summary>
    public partial class Document : IDisposable
    {
        readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();
        long nextId = 1000;

        public string Title { get; set; } = "Project";
        public bool IsModifiable => OpenTransaction != null;
        public View ActiveView { get; set; }
        internal Transaction OpenTransaction { get; set; }

        /// <summary>Stand-in only: puts an element into the model and gives it an id.</summary>
        public T AddElement<T>(T element) where T : Element
        {
            element.Id = new ElementId(nextId++);
            element.Document = this;
            elements[element.Id] = element;
            return element;
        }

        public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id, out var e) ? e : null;

        internal IEnumerable<Element> Elements => elements.Values;

        internal void CheckModifiable()
        {
            if (!IsModifiable)
                throw new Exceptions.ModificationOutsideTransactionException();
        }

        public void Dispose() { }
    }

    public partial class Category
    {
        /// <summary>
        /// Revit has no public Category constructor, and a category comes from the document; here
        /// any category and name can be made, and its id is the enum value.
        /// </summary>
        public Category(BuiltInCategory builtInCategory, string name)
        {
            BuiltInCategory = builtInCategory;
            Name = name;
            Id = new ElementId(builtInCategory);
        }
        public ElementId Id { get; }
        public string Name { get; }
        public BuiltInCategory BuiltInCategory { get; }
    }

    public enum BuiltInCategory : long
    {
        INVALID = -1,
        OST_Walls = -2000011,
        OST_TextNotes = -2000300,
        OST_Doors = -2000023,
        OST_Rooms = -2000160,
        OST_Levels = -2000240,
        OST_Views = -2000279,
        OST_Lines = -2000051,
        OST_DuctCurves = -2008000,
        OST_DuctFitting = -2008010,
        OST_DuctAccessory = -2008016,
        OST_DuctTerminal = -2008013,
        OST_PlaceHolderDucts = -2008160,
        OST_FlexDuctCurves = -2008020,
        OST_CableTray = -2008130,
        OST_CableTrayFitting = -2008126,
        OST_PipeCurves = -2008044,
        OST_PipeFitting = -2008049,
        OST_MechanicalEquipment = -2001140,
        OST_Viewers = -2000280,
        OST_StairsRailingBaluster = -2000127,
        OST_DetailComponents = -2002000,
        OST_SketchLines = -2000045,
        OST_Constraints = -2000215,
        OST_Stairs = -2000120,
        OST_MEPSpaces = -2003600,
        OST_Floors = -2000032,
        OST_Topography = -2001340,
        // The categories geometry export names; the tag categories' values are the stand-in's own.
        OST_AdaptiveComponentTags = -2099001,
        OST_AnalyticalLinkAboveTag = -2099002,
        OST_AnalyticalLinkBelowTag = -2099003,
        OST_AnalyticalModelStickSymbols = -2099004,
        OST_AnalyticalNodeTags = -2099005,
        OST_AreaTags = -2005020,
        OST_BridgePierPileCapsTags = -2099006,
        OST_BridgePierTags = -2099007,
        OST_CableTrayFittingTags = -2099008,
        OST_CableTrayTags = -2099009,
        OST_CenterLinesTags = -2099010,
        OST_CornerLossTags = -2099012,
        OST_CurveBasedDetailTags = -2099013,
        OST_CurveBasedFamiliesTags = -2099014,
        OST_CurveBasedStructConnectionTags = -2099015,
        OST_DetailComponentTags = -2099016,
        OST_FabricReinforcementTags = -2099017,
        OST_FabricationHangerTags = -2099019,
        OST_FabricationPartTags = -2099021,
        OST_FabricationServiceTags = -2099023,
        OST_FaceTag = -2099024,
        OST_FlexDuctTags = -2099025,
        OST_FlexPipeTags = -2099026,
        OST_GenericAnnotation = -2000150,
        OST_GenericAnnotationTags = -2099027,
        OST_GenericModelTags_Faces = -2099028,
        OST_GenericModelTags_Missing = -2099029,
        OST_GridHeadTags = -2099030,
        OST_IOSModelGroups = -2000095,
        OST_InternalAreaLoadTags = -2099031,
        OST_LevelHeadTags = -2099032,
        OST_LineLoadTags = -2099033,
        OST_Mass = -2003400,
        OST_MassTags = -2099034,
        OST_MassTags_Faces = -2099035,
        OST_MaterialTags = -2099036,
        OST_MechanicalEquipmentSetTags = -2099037,
        OST_MultiCategoryTags_Annotation = -2099039,
        OST_MultiCategoryTags_EnergyAnalysis = -2099040,
        OST_MultiCategoryTags_Model = -2099041,
        OST_Parts = -2001985,
        OST_PathReinTags = -2099042,
        OST_PipeSegmentTags = -2099043,
        OST_PipeTags = -2099044,
        OST_PlumbingFixtureTags = -2099045,
        OST_PointClouds = -2010001,
        OST_PointLoadTags = -2099046,
        OST_RailingHandRailTags = -2099047,
        OST_RailingTags = -2099048,
        OST_RailingTopRailTags = -2099049,
        OST_Ramps = -2000180,
        OST_RebarTags = -2099050,
        OST_RoadTags = -2099051,
        OST_RoofTags = -2099052,
        OST_RoomTags = -2000480,
        OST_ScopeBoxTags = -2099053,
        OST_SiteTags = -2099054,
        OST_SketchTags = -2099055,
        OST_SpaceTags = -2099056,
        OST_SpotElevations = -2000263,
        OST_StairsTags = -2099057,
        OST_StructConnectionAnchorTags = -2099058,
        OST_StructConnectionTags = -2099059,
        OST_StructuralColumnTags = -2099060,
        OST_StructuralFoundationTags = -2099061,
        OST_StructuralFramingTags = -2099062,
        OST_StructuralStiffenerTags = -2099063,
        OST_StructuralTruss = -2099064,
        OST_SystemWallTags = -2099065,
        OST_Truss_3DTAG = -2099066,
        OST_ViewTags = -2099067,
        OST_ZoneTags = -2099068,
        OST_GenericModel = -2000151,
        OST_ShaftOpening = -2000996,
        OST_ProjectBasePoint = -2001271,
        OST_SharedBasePoint = -2001272,
        OST_Dimensions = -2000260,
        OST_TitleBlocks = -2000281,
        OST_LegendComponents = -2000575,
        OST_FlexPipeCurves = -2008050,
        OST_PipeAccessory = -2008055,
        OST_ElectricalCircuit = -2008039,
        OST_ConduitFitting = -2008128,
        OST_Conduit = -2008132,
        OST_FabricationDuctwork = -2008193,
        OST_FabricationPipework = -2008208,
        OST_ProjectInformation = -2003101,
        OST_Sheets = -2003100,
        OST_Materials = -2000700,
        OST_Grids = -2000220,
        OST_Schedules = -2000573,
        OST_Roofs = -2000035,
        OST_Ceilings = -2000038,
        OST_RvtLinks = -2001352,
        OST_FabricationHangerAssemblies = -2008204,
        OST_DataDevices = -2100000,
        OST_PlumbingFixtures = -2100001,
        OST_CommunicationDevices = -2100002,
        OST_StructConnections = -2100003,
        OST_ElectricalEquipment = -2100004,
        OST_ElectricalFixtures = -2100005,
        OST_StructuralColumns = -2100006,
        OST_StructuralFoundation = -2100007,
        OST_FurnitureSystems = -2100009,
        OST_Furniture = -2100010,
        OST_Windows = -2100011,
        OST_LightingFixtures = -2100012,
        OST_LightingDevices = -2100013,
        OST_Parking = -2100014,
        OST_Site = -2100015,
        OST_FireAlarmDevices = -2100016,
        OST_Sprinklers = -2100019,
        OST_Columns = -2100020,
        OST_SpecialityEquipment = -2100021,
        OST_Entourage = -2100022,
        OST_Casework = -2100023,
        OST_TelephoneDevices = -2100024,
        OST_Planting = -2100029,
        OST_SecurityDevices = -2100031,
        OST_NurseCallDevices = -2100032,
        OST_SprinklerPipeDrop = -2200000,
        OST_FabricationHangers = -2200003,
        OST_Cornices = -2200005,
        OST_ElectricalCircuitNotification = -2200007,
        OST_ElectricalFixtureTags = -2200008,
        OST_ElectricalLoadClassifications = -2200009,
        OST_Wire = -2200010,
        OST_ConduitTags = -2200012,
        OST_RailingSystem = -2200014,
        OST_Pipe = -2200015,
        OST_MultiCategoryAnnoSymbols = -2200016,
        OST_FlexPipe = -2200017,
        OST_MechanicalEquipmentTags = -2200019,
        OST_MechanicalEquipmentSet = -2200020,
        OST_PlaceHolderPipes = -2200022,
        OST_DuctInsulations = -2200025,
        OST_PipeInsulations = -2200026,
        OST_FoodServiceEquipment = -2100033,
    }

    public partial class Element
    {
        readonly List<Parameter> parameters = new List<Parameter>();

        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public Document Document { get; internal set; }
        public virtual string Name { get; set; } = "";
        /// <summary>
        /// The setter lets any element be given a category; in Revit, Element.Category can only be
        /// read.
        /// </summary>
        public Category Category { get; set; }

        /// <summary>Stand-in only: gives the element a parameter.</summary>
        public Parameter AddParameter(Parameter parameter)
        {
            parameter.Element = this;
            parameters.Add(parameter);
            return parameter;
        }

        public ParameterSet Parameters => new ParameterSet(parameters);
        public Parameter LookupParameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);
        public IList<Parameter> GetParameters(string name) => parameters.Where(p => p.Definition.Name == name).ToList();
        public Parameter get_Parameter(BuiltInParameter parameter) => parameters.FirstOrDefault(p => p.Definition.BuiltInParameter == parameter);
        public Parameter get_Parameter(Definition definition) => parameters.FirstOrDefault(p => p.Definition == definition);

        public bool IsHidden(View view) => view.IsHidden(Id);
    }

    public partial class ElementType : Element { }

    public enum BuiltInParameter : long
    {
        INVALID = -1,
        ALL_MODEL_MARK = -1001203,
        TEXT_SIZE = -1006918,
        ALL_MODEL_INSTANCE_COMMENTS = -1010106,
        ROOF_UNDERSIDE_ELEV = -1007109,
        SYMBOL_ID_PARAM = -1002050,
        ELEM_TYPE_PARAM = -1002052,
        ROOM_NAME = -1006901,
        ROOM_NUMBER = -1006902,
        ROOM_FINISH_WALL = -1006911,
        ROOM_FINISH_FLOOR = -1006912,
        ROOM_FINISH_CEILING = -1006913,
        BUILDING_NAME = -1012860,
        HOST_PERIMETER_COMPUTED = -1001105,
        FLOOR_HEIGHTABOVELEVEL_PARAM = -1001529,
        FAMILY_ELEM_SUBCATEGORY = -1140011,
        DIVISION = -1018301,
        WALL_USER_HEIGHT_PARAM = -1001300,
        FAMILY_WIDTH_PARAM = -1001301,
        FAMILY_HEIGHT_PARAM = -1001302,
        INSTANCE_SILL_HEIGHT_PARAM = -1001364,
        SHEET_WIDTH = -1010105,
        SHEET_HEIGHT = -1010104,
        LEGEND_COMPONENT = -1002561,
        LEGEND_COMPONENT_VIEW = -1002562,
        ELEM_FAMILY_AND_TYPE_PARAM = -1002053,
        CURVE_ELEM_LENGTH = -1004005,
        RBS_PIPE_OUTER_DIAMETER = -1140243,
        RBS_PIPE_INNER_DIAM_PARAM = -1140222,
        RBS_START_LEVEL_PARAM = -1140221,
        RBS_FABRICATION_PART_LEVEL_PARAM = -1140904,
        RBS_SUPPLY_FLOW_PARAM = -1150337,
        RBS_EXHAUST_FLOW_PARAM = -1150338,
        RBS_VELOCITY = -1150335,
        RBS_CALCULATED_SIZE = -1140326,
        RBS_CONNECTOR_TRANSITION_TYPE = -1140919,
        RBS_CURVE_HEIGHT_PARAM = -1140236,
        RBS_CURVE_DIAMETER_PARAM = -1140237,
        RBS_DUCT_PIPE_SYSTEM_TYPE_PARAM = -1140325,
        RBS_ELEC_CIRCUIT_TYPE = -1140139,
        RBS_PIPE_DIAMETER_PARAM = -1140223,
        SYMBOL_NAME_PARAM = -1002002,
        DATUM_TEXT = -1002500,
        RBS_SYSTEM_NAME_PARAM = -1200000,
        ELEM_REFERENCE_LEVEL_PARAM = -1200001,
        IMPORT_BASE_LEVEL_PARAM = -1200002,
        INSTANCE_ELEVATION_PARAM = -1200003,
        INSTANCE_REFERENCE_LEVEL_PARAM = -1200004,
        LEVEL_ELEV = -1200005,
        LEVEL_RELATIVE_ELEVATION_PARAM = -1200006,
        ROOM_LEVEL_ID = -1200007,
        RBS_REFERENCE_LEVEL_PARAM = -1200008,
        ROOM_TEMPLATE_LEVEL_ID_PARAM = -1200010,
        SCHEDULE_BASE_LEVEL_PARAM = -1200011,
        SCHEDULE_BASE_LEVEL_OFFSET_PARAM = -1200012,
        SCHEDULE_TOP_LEVEL_OFFSET_PARAM = -1200013,
        SCHEDULE_LEVEL_PARAM = -1200014,
        WALL_BASE_CONSTRAINT = -1200015,
        WALL_BASE_OFFSET = -1200016,
        WALL_HEIGHT_TYPE = -1200017,
        FAMILY_LEVEL_PARAM = -1200018,
        TEXT_FONT_SIZE = -1199001,
        TEXT_WIDTH = -1199002,
        LINE_PEN = -1199003,
        ALL_MODEL_TYPE_NAME = -1199004,
        DOOR_WIDTH = -1199005,
        DOOR_HEIGHT = -1199006,
        ALL_MODEL_MODEL = -1199007,
        DOOR_STYLE = -1199008,
        DOOR_OPERATION_TYPE = -1199009,
        DOOR_FINISH = -1199010,
        WINDOW_WIDTH = -1199011,
        WINDOW_HEIGHT = -1199012,
        ROOF_MATERIAL_PARAM = -1199013,
        FLOOR_ATTR_THICKNESS_PARAM = -1199014,
        STRUCTURAL_MATERIAL_PARAM = -1199015,
        ROOF_BASE_LEVEL_PARAM = -1199016,
        ROOF_LEVEL_OFFSET_PARAM = -1199017,
        ROOF_VOLUME_COMPUTATIONS_PARAM = -1199018,
        LINE_COLOR = -1199019,
        TEXT_FONT = -1199020,
        LEADER_ARROWHEAD = -1199021,
        LEADER_OFFSET_SHEET = -1199022,
        VIEW_NAME = -1199023,
        VIEWPORT_VIEW_NAME = -1199024,
    }

    public enum StorageType { None, Integer, Double, String, ElementId }

    public partial class Definition
    {
        public Definition(string name, BuiltInParameter builtInParameter = BuiltInParameter.INVALID)
        {
            Name = name;
            BuiltInParameter = builtInParameter;
            // A project or shared parameter has an id of its own; a built-in one is its enum value.
            OwnId = builtInParameter == BuiltInParameter.INVALID ? new ElementId(System.Threading.Interlocked.Increment(ref nextId)) : new ElementId(builtInParameter);
        }
        static long nextId = 900000;
        public string Name { get; }
        public BuiltInParameter BuiltInParameter { get; }
        internal ElementId OwnId { get; }
    }

    public partial class Parameter
    {
        object value;

        /// <summary>
        /// Revit has no public Parameter constructor, and IsReadOnly can only be read there; here a
        /// parameter is built with a storage type and value and then attached with AddParameter.
        /// </summary>
        public Parameter(Definition definition, StorageType storageType, object value = null)
        {
            Definition = definition;
            StorageType = storageType;
            this.value = value;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public Element Element { get; internal set; }
        public bool IsReadOnly { get; set; }
        public bool HasValue => value != null;
        public ElementId Id => Definition is InternalDefinition d ? d.Id : Definition.OwnId;

        public string AsString() => value as string;
        public double AsDouble() => value is double d ? d : 0;
        public int AsInteger() => value is int i ? i : 0;
        public ElementId AsElementId() => value as ElementId ?? ElementId.InvalidElementId;
        /// <summary>
        /// A double or integer comes back as its plain ToString, with no units; Revit formats
        /// AsValueString in the document's display units.
        /// </summary>
        public string AsValueString() => value is ElementId id ? Element?.Document?.GetElement(id)?.Name : value?.ToString();

        public bool Set(string v) => Store(StorageType.String, v);
        public bool Set(double v) => Store(StorageType.Double, v);
        public bool Set(int v) => Store(StorageType.Integer, v);
        public bool Set(ElementId v) => Store(StorageType.ElementId, v);

        bool Store(StorageType type, object v)
        {
            if (IsReadOnly || StorageType != type)
                return false;
            Element?.Document?.CheckModifiable();
            value = v;
            return true;
        }
    }

    public partial class ParameterSet : IEnumerable<Parameter>
    {
        readonly List<Parameter> items;
        internal ParameterSet(IEnumerable<Parameter> parameters) { items = parameters.ToList(); }
        public int Size => items.Count;
        public bool IsEmpty => items.Count == 0;
        public IEnumerator<Parameter> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class ElementSet : IEnumerable<Element>
    {
        readonly List<Element> items = new List<Element>();
        public IEnumerator<Element> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    /// <summary>One open transaction a document; it keeps its status. A rollback keeps the changes (no undo here).</summary>
    public partial class Transaction : IDisposable
    {
        readonly Document document;
        TransactionStatus status = TransactionStatus.Uninitialized;

        /// <summary>
        /// The name is ignored, so Start works on a transaction with none; Revit's Start throws an
        /// InvalidOperationException when the transaction has no name.
        /// </summary>
        public Transaction(Document document, string name = null)
        {
            this.document = document;
        }


        public TransactionStatus Start()
        {
            if (document.OpenTransaction != null)
                throw new Exceptions.InvalidOperationException("A transaction is already open in the document.");
            document.OpenTransaction = this;
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => End(TransactionStatus.Committed);
        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        TransactionStatus End(TransactionStatus end)
        {
            if (status != TransactionStatus.Started)
                throw new Exceptions.InvalidOperationException("The transaction has not been started.");
            document.OpenTransaction = null;
            return status = end;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started)
                RollBack();
        }
    }

    /// <summary>A part of the open transaction; it can be started only while one is open.</summary>
    public partial class SubTransaction : IDisposable
    {
        readonly Document document;
        public SubTransaction(Document document) { this.document = document; }

        public TransactionStatus Start() => document.IsModifiable ? TransactionStatus.Started
            : throw new Exceptions.InvalidOperationException("No transaction is open in the document.");
        /// <summary>
        /// Commit answers Committed whether or not Start ran and keeps the changes, while Dispose
        /// does nothing; Revit throws when an unstarted sub-transaction is committed, and rolls
        /// back one disposed while still open.
        /// </summary>
        public TransactionStatus Commit() => TransactionStatus.Committed;
        public void Dispose() { }
    }

    /// <summary>Filters the document's elements with the filters that are called.</summary>
    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        IEnumerable<Element> elements;

        /// <summary>
        /// The collector can be enumerated with no filter applied and then yields every element of
        /// the document; Revit throws an InvalidOperationException when elements are taken from a
        /// collector that has no filter.
        /// </summary>
        public FilteredElementCollector(Document document) { elements = document.Elements.ToList(); }
        public FilteredElementCollector OfClass(Type type) { elements = elements.Where(type.IsInstanceOfType); return this; }
        public FilteredElementCollector WhereElementIsNotElementType() { elements = elements.Where(e => !(e is ElementType)); return this; }
        public IList<Element> ToElements() => elements.ToList();
        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
