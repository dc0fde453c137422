// Stand-in for Revit's API (MEP curves and their copies, connector profiles, insulation, families, detail curves, picks), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
        public XYZ CrossProduct(XYZ source) => new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        public bool IsAlmostEqualTo(XYZ source) => DistanceTo(source) < 1e-9;
        public double AngleTo(XYZ source) => Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(source) / (GetLength() * source.GetLength()))));
    }

    public partial class Line
    {
        public XYZ Origin => start;
        /// <summary>A normalized parameter runs from 0 to 1; otherwise it is the distance from the start.</summary>
        public XYZ Evaluate(double parameter, bool normalized) => start + Direction * (normalized ? parameter * Length : parameter);
    }

    /// <summary>A circle or part of one; its end points are those of its start and end angles.</summary>
    public partial class Arc : Curve
    {
        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle)
        {
            var normal = plane.Normal;
            // The stub builds its own x axis from the normal; Revit measures the angles from the
            // plane's own XVec.
            var x = (Math.Abs(normal.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX).CrossProduct(normal).Normalize();
            var y = normal.CrossProduct(x);
            XYZ At(double angle) => plane.Origin + x * (radius * Math.Cos(angle)) + y * (radius * Math.Sin(angle));
            return new Arc { start = At(startAngle), end = At(endAngle), Center = plane.Origin, Radius = radius };
        }

        public XYZ Center { get; private set; }
        public double Radius { get; private set; }
    }

    public enum CategoryType { Invalid, Model, Annotation, Internal, AnalyticalModel }

    public partial class Category
    {
        public CategoryType CategoryType { get; set; } = CategoryType.Model;
    }

    public partial class Element
    {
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
            copy.Location = Location is LocationCurve curve ? new LocationCurve { Curve = curve.Curve } : Location is LocationPoint point ? new LocationPoint { Point = point.Point } : null;
            return copy;
        }
    }

    public partial class Parameter
    {
        internal Parameter Clone() => new Parameter(Definition, StorageType, value) { IsReadOnly = IsReadOnly };
    }

    public partial class Document
    {
        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds) => elementIds.ToList().SelectMany(Delete).ToList();
    }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector OfCategoryId(ElementId categoryId) { elements = elements.Where(e => e.Category?.Id == categoryId); return this; }
    }

    public partial class CopyPasteOptions { }

    public static partial class ElementTransformUtils
    {
        /// <summary>Copies the elements into the destination document; a copy is connected to nothing.</summary>
        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy, Document destinationDocument, Transform transform, CopyPasteOptions options)
        {
            destinationDocument.CheckModifiable();
            // The transform and the options are ignored in this stub, so copies keep their source
            // locations; Revit applies the transform to the copies.
            return elementsToCopy.Select(id => destinationDocument.AddElement(sourceDocument.GetElement(id).Copy()).Id).ToList();
        }
    }

    public enum ConnectorProfileType { Invalid = -1, Round = 0, Rectangular = 1, Oval = 2 }

    public enum ConnectorType { Invalid = 0, End = 1, Curve = 2, Physical = 19, Logical = 128 }

    public partial class Connector
    {
        public ConnectorType ConnectorType { get; set; } = ConnectorType.End;
        public ConnectorProfileType Shape { get; set; } = ConnectorProfileType.Round;
        public double Width { get; set; }
        public double Height { get; set; }
        public double Radius { get; set; }
        public MEPSystem MEPSystem => (Owner as MEPCurve)?.MEPSystem;

        public void DisconnectFrom(Connector connector)
        {
            Owner?.Document?.CheckModifiable();
            refs.Remove(connector);
            connector.refs.Remove(this);
        }
    }

    public partial class ConnectorSet
    {
        public ConnectorSet() : this(new Connector[0]) { }
        public bool IsEmpty => items.Count == 0;
    }

    public partial class MEPSystem : Element { }

    public partial class MEPCurveType : ElementType { }

    public partial class MEPCurve
    {
        public MEPSystem MEPSystem { get; set; }

        /// <summary>The connectors at the old curve's ends go to the new curve's ends.</summary>
        internal void MoveEnds(Curve old, Curve curve)
        {
            foreach (Connector connector in ConnectorManager.Connectors)
                for (int i = 0; i < 2; i++)
                    if (connector.Origin.IsAlmostEqualTo(old.GetEndPoint(i)))
                    {
                        connector.Origin = curve.GetEndPoint(i);
                        break;
                    }
        }

        internal override Element Copy()
        {
            var copy = (MEPCurve)base.Copy();
            copy.MEPSystem = MEPSystem;
            copy.Diameter = Diameter;
            copy.Width = Width;
            copy.Height = Height;
            foreach (Connector connector in ConnectorManager.Connectors)
            {
                var end = copy.ConnectorManager.AddConnector(connector.Domain, connector.Origin);
                end.Shape = connector.Shape;
                end.Width = connector.Width;
                end.Height = connector.Height;
                end.Radius = connector.Radius;
            }
            return copy;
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
            if (document.GetElement(hostId) == null)
                throw new Exceptions.ArgumentException("The host element id is not valid.");
            return document.AddElement(new T { HostElementId = hostId, TypeId = typeId, Thickness = thickness });
        }
    }

    public partial class DividedSurface : Element
    {
        public ElementId HostId { get; set; } = ElementId.InvalidElementId;
        public ElementType GetElementType() => Document.GetElement(TypeId) as ElementType;
    }

    public partial class Family
    {
        public Category FamilyCategory { get; set; }
        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(Document.Elements.OfType<FamilySymbol>().Where(s => s.Family == this).Select(s => s.Id));
    }

    public partial class MEPModel
    {
        /// <summary>Stand-in only: the system the element belongs to.</summary>
        public MEPSystem AssociatedSystem { get; set; }
    }

    public static partial class UnitUtils
    {
        /// <summary>
        /// The unit argument is ignored here and every value is divided by the same factor; Revit
        /// converts from the unit that is given.
        /// </summary>
        public static double ConvertToInternalUnits(double value, DisplayUnitType unit) => value / 304.8;
    }

    public partial class DetailCurve : CurveElement
    {
        public ElementId OwnerViewId { get; internal set; }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctSystemType { UndefinedSystemType, SupplyAir, ReturnAir, ExhaustAir, OtherAir, Fitting, Global }

    public partial class Duct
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
    public partial class FlexPipe : MEPCurve { }
    public partial class PipeType : MEPCurveType { }

    public partial class PipeInsulation : InsulationLiningBase
    {
        public static PipeInsulation Create(Document document, ElementId pipeOrContentElementId, ElementId pipeInsulationTypeId, double thickness) =>
            Create<PipeInsulation>(document, pipeOrContentElementId, pipeInsulationTypeId, thickness);
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public partial class Room : SpatialElement { }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class SchemaBuilder
    {
        public FieldBuilder AddSimpleField(string fieldName, Type fieldType)
        {
            schema.fields.Add(new Field(fieldName, fieldType));
            return new FieldBuilder();
        }
    }

    public partial class Entity
    {
        public T Get<T>(string fieldName) => Get<T>(fieldName, null);
    }
}

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, DB.Structure.StructuralType structuralType) =>
            NewFamilyInstance(location, symbol, null, structuralType);

        /// <summary>A detail line (a straight curve) or detail curve drawn in the view.</summary>
        public DetailCurve NewDetailCurve(View view, Curve geometryCurve)
        {
            document.CheckModifiable();
            DetailCurve detailCurve = geometryCurve is Line ? new DetailLine() : new DetailCurve();
            detailCurve.GeometryCurve = geometryCurve;
            detailCurve.OwnerViewId = view.Id;
            return document.AddElement(detailCurve);
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        /// <summary>
        /// Empty in this stub; Revit redraws every open view.
        /// </summary>
        public void UpdateAllOpenViews() { }
    }

    public partial class ExternalEvent
    {
        /// <summary>Raise runs the handler at once, so no request is ever left pending.</summary>
        public bool IsPending => false;
    }

    public enum TaskDialogIcon { TaskDialogIconNone, TaskDialogIconWarning, TaskDialogIconError, TaskDialogIconInformation, TaskDialogIconShield }

    public partial class TaskDialog
    {
        public string MainInstruction { get; set; }
        public TaskDialogResult DefaultButton { get; set; }
        public TaskDialogIcon MainIcon { get; set; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public partial class Selection
    {
        /// <summary>Stand-in only: the elements each rectangle pick will return, in order. An empty queue is an Esc.</summary>
        public Queue<IList<Element>> ElementsToPickByRectangle { get; } = new Queue<IList<Element>>();

        /// <summary>The elements the user picks; the stand-in lets the filter pass them all.</summary>
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) =>
            PickObjects(objectType, statusPrompt);

        public IList<Element> PickElementsByRectangle(string statusPrompt)
        {
            if (ElementsToPickByRectangle.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return ElementsToPickByRectangle.Dequeue();
        }
    }
}
