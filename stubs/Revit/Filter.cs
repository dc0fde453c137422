// Stand-in for Revit's API (element filters, families, MEP connectors, units), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract partial class ElementFilter
    {
        public abstract bool PassesFilter(Element element);
    }

    public abstract partial class ElementQuickFilter : ElementFilter { }

    public partial class FilteredElementCollector
    {
        /// <summary>The elements a view shows: those not hidden in it and owned by no other view (the stand-in has no geometry to clip); a
        /// schedule lists the elements of its category.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            var view = (View)document.GetElement(viewId);
            elements = view is ViewSchedule schedule
                ? schedule.ScheduledElements().ToList()
                : elements.Where(e => e.Id != viewId && !view.IsHidden(e.Id) && (e.OwnerViewId == ElementId.InvalidElementId || e.OwnerViewId == viewId));
        }

        public FilteredElementCollector WherePasses(ElementFilter filter) { elements = elements.Where(filter.PassesFilter); return this; }
    }

    public partial class Element
    {
        /// <summary>Stand-in only: what moving the element moves with it (its connectors).</summary>
        internal virtual void MoveBy(XYZ translation) { }
    }

    public partial class Family : Element { }

    public partial class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
    }

    public partial class Instance : Element { }

    public partial class FamilyInstance : Instance
    {
        public FamilySymbol Symbol { get; set; }
        MEPModel mepModel;

        public MEPModel MEPModel
        {
            get => mepModel;
            set { mepModel = value; if (value != null) value.ConnectorManager.Owner = this; }
        }

        internal override void MoveBy(XYZ translation) => MEPModel?.ConnectorManager?.MoveBy(translation);
    }

    public partial class MEPModel
    {
        public MEPModel() { ConnectorManager = new ConnectorManager(); }
        public ConnectorManager ConnectorManager { get; }
    }

    public partial class MEPCurve : Element
    {
        public MEPCurve() { ConnectorManager = new ConnectorManager { Owner = this }; }
        public ConnectorManager ConnectorManager { get; }

        internal override void MoveBy(XYZ translation) => ConnectorManager.MoveBy(translation);
    }

    public enum Domain { DomainUndefined, DomainHvac, DomainElectrical, DomainPiping, DomainCableTrayConduit }

    /// <summary>The connectors of one element.</summary>
    public partial class ConnectorManager
    {
        readonly List<Connector> connectors = new List<Connector>();

        public ConnectorSet Connectors => new ConnectorSet(connectors);

        /// <summary>Stand-in only: gives the element a connector at a point.</summary>
        public Connector AddConnector(Domain domain, XYZ origin)
        {
            var connector = new Connector(this, domain, origin);
            connectors.Add(connector);
            return connector;
        }

        internal Element Owner { get; set; }

        internal void MoveBy(XYZ translation)
        {
            foreach (var connector in connectors)
                connector.Origin += translation;
        }
    }

    public partial class ConnectorSet : IEnumerable<Connector>
    {
        readonly List<Connector> items;
        internal ConnectorSet(IEnumerable<Connector> connectors) { items = connectors.ToList(); }
        public int Size => items.Count;
        public IEnumerator<Connector> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A connector: it joins the one it is connected to both ways.</summary>
    public partial class Connector
    {
        readonly ConnectorManager manager;
        readonly List<Connector> refs = new List<Connector>();

        internal Connector(ConnectorManager manager, Domain domain, XYZ origin)
        {
            this.manager = manager;
            Domain = domain;
            Origin = origin;
        }

        public Domain Domain { get; }
        public XYZ Origin { get; internal set; }
        public ConnectorManager ConnectorManager => manager;
        public Element Owner => manager.Owner;
        public bool IsConnected => refs.Count > 0;
        public ConnectorSet AllRefs => new ConnectorSet(refs);

        public void ConnectTo(Connector connector)
        {
            Owner?.Document?.CheckModifiable();
            if (connector.Domain != Domain)
                throw new Exceptions.InvalidOperationException("The connectors are of different domains.");
            refs.Add(connector);
            connector.refs.Add(this);
        }
    }

    public static partial class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId elementId, XYZ translation)
        {
            document.CheckModifiable();
            // Only the connectors of family instances and MEP curves move here. Any other element
            // stays where it is, whereas Revit moves the element's geometry.
            document.GetElement(elementId).MoveBy(translation);
        }
    }

    public partial class XYZ
    {
        public double DistanceTo(XYZ point) => (this - point).GetLength();
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class Duct : MEPCurve { }
}

namespace Autodesk.Revit.DB
{
    public partial class ElementType
    {
        public string FamilyName { get; set; }
    }

    public partial class SpatialElement : Element { }

    public partial class ForgeTypeId
    {
        public ForgeTypeId(string typeId) { TypeId = typeId; }
        public string TypeId { get; }
    }

    public static partial class LabelUtils
    {
        /// <summary>The stand-in has no unit names: a unit is labelled by its type id.</summary>
        public static string GetLabelForUnit(ForgeTypeId unitTypeId) => unitTypeId.TypeId;
    }
}

namespace Autodesk.Revit.UI
{
    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    public partial class TaskDialog
    {
        readonly string title;

        public TaskDialog(string title) { this.title = title; }

        public string MainContent { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }

        /// <summary>Writes its text to standard output and returns the first of its buttons (Close when it has none).</summary>
        public TaskDialogResult Show()
        {
            Console.WriteLine($"[TaskDialog] {title}: {MainContent}");
            var first = Enum.GetValues(typeof(TaskDialogCommonButtons)).Cast<TaskDialogCommonButtons>()
                .FirstOrDefault(b => b != TaskDialogCommonButtons.None && CommonButtons.HasFlag(b));
            return first == TaskDialogCommonButtons.None ? TaskDialogResult.Close : (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), first.ToString());
        }
    }
}
