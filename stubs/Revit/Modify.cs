// Stand-in for Revit's API (join geometry, box solids, transaction groups, 3D export views, DWG export, toposurfaces), written from this project's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The joined pairs: the first element of each cuts the second.</summary>
        internal readonly List<(ElementId cutting, ElementId cut)> Joins = new List<(ElementId, ElementId)>();
    }

    public partial class DesignOption : Element { }

    public partial class Element
    {
        public DesignOption DesignOption { get; set; }
    }

    /// <summary>A solid is an axis-aligned box here: its volume and intersections are the box's.</summary>
    public partial class Solid
    {
        public Solid() : this(XYZ.Zero, XYZ.Zero) { }

        /// <summary>Stand-in only: the box between two corners.</summary>
        public Solid(XYZ min, XYZ max)
        {
            Min = min;
            Max = max;
        }

        public XYZ Min { get; }
        public XYZ Max { get; }
        public double Volume => Math.Max(0, Max.X - Min.X) * Math.Max(0, Max.Y - Min.Y) * Math.Max(0, Max.Z - Min.Z);
    }

    public enum BooleanOperationsType { Union, Difference, Intersect }

    public static partial class BooleanOperationsUtils
    {
        /// <summary>Only the intersection is called: the common box, empty when the boxes are apart.</summary>
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            if (booleanType != BooleanOperationsType.Intersect)
                throw new Exceptions.InvalidOperationException("Only intersections are computed here.");
            var min = new XYZ(Math.Max(solid0.Min.X, solid1.Min.X), Math.Max(solid0.Min.Y, solid1.Min.Y), Math.Max(solid0.Min.Z, solid1.Min.Z));
            var max = new XYZ(Math.Min(solid0.Max.X, solid1.Max.X), Math.Min(solid0.Max.Y, solid1.Max.Y), Math.Min(solid0.Max.Z, solid1.Max.Z));
            return min.X < max.X && min.Y < max.Y && min.Z < max.Z ? new Solid(min, max) : new Solid();
        }
    }

    public static partial class SolidUtils
    {
        public static Solid Clone(Solid solid) => new Solid(solid.Min, solid.Max);
    }

    public partial class GeometryInstance : GeometryObject
    {
        /// <summary>Stand-in only: the geometry of the instance's symbol, placed.</summary>
        public List<GeometryObject> Geometry { get; } = new List<GeometryObject>();

        public GeometryElement GetInstanceGeometry() => new GeometryElement(Geometry);
    }

    /// <summary>Joins kept by the document: joining makes the first element cut the second.</summary>
    public static partial class JoinGeometryUtils
    {
        public static bool AreElementsJoined(Document document, Element firstElement, Element secondElement) =>
            Find(document, firstElement, secondElement) >= 0;

        public static void JoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            document.CheckModifiable();
            if (AreElementsJoined(document, firstElement, secondElement))
                throw new Exceptions.ArgumentException("The elements are already joined.");
            document.Joins.Add((firstElement.Id, secondElement.Id));
        }

        public static void UnjoinGeometry(Document document, Element firstElement, Element secondElement)
        {
            document.CheckModifiable();
            document.Joins.RemoveAt(Joined(document, firstElement, secondElement));
        }

        public static void SwitchJoinOrder(Document document, Element firstElement, Element secondElement)
        {
            document.CheckModifiable();
            var index = Joined(document, firstElement, secondElement);
            document.Joins[index] = (document.Joins[index].cut, document.Joins[index].cutting);
        }

        public static bool IsCuttingElementInJoin(Document document, Element firstElement, Element secondElement) =>
            document.Joins[Joined(document, firstElement, secondElement)].cutting == firstElement.Id;

        static int Find(Document document, Element a, Element b) =>
            document.Joins.FindIndex(j => (j.cutting == a.Id && j.cut == b.Id) || (j.cutting == b.Id && j.cut == a.Id));

        static int Joined(Document document, Element a, Element b)
        {
            var index = Find(document, a, b);
            if (index < 0)
                throw new Exceptions.ArgumentException("The elements are not joined.");
            return index;
        }
    }

    public partial class HostObjAttributes : ElementType { }
    public partial class WallType : HostObjAttributes { }

    public partial class FilteredElementCollector
    {
        public FilteredElementCollector WhereElementIsViewIndependent() { elements = elements.Where(e => e.OwnerViewId == ElementId.InvalidElementId); return this; }
        public int GetElementCount() => elements.Count();
    }

    public enum ExportUnit { Default, Inch, Foot, Millimeter, Centimeter, Meter }
    public enum SolidGeometry { Polymesh, ACIS }

    public enum DuplicateTypeAction { Abort, UseDestinationTypes }

    public partial class DuplicateTypeNamesHandlerArgs { }

    public interface IDuplicateTypeNamesHandler
    {
        DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args);
    }

    public partial class CopyPasteOptions
    {
        internal IDuplicateTypeNamesHandler Handler { get; private set; }

        public void SetDuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) => Handler = handler;
    }

    public partial class FamilySymbol
    {
        /// <summary>A copy of the type stays a type of its family.</summary>
        internal override Element Copy()
        {
            var copy = (FamilySymbol)base.Copy();
            copy.Family = Family;
            return copy;
        }

        /// <summary>A blank picture of the size.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => new System.Drawing.Bitmap(size.Width, size.Height);
    }

    public static partial class UnitUtils
    {
        /// <summary>A value in the unit in feet.</summary>
        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId) => Convert(value, unitTypeId, UnitTypeId.Feet);
    }

    public partial class DWGExportOptions
    {
        public bool SharedCoords { get; set; }
        public ExportUnit TargetUnit { get; set; }
        public SolidGeometry ExportOfSolids { get; set; }
    }

    public partial class Document
    {
        /// <summary>
        /// Writes the file name.dwg into the folder: a plain text, not a drawing, naming each view with
        /// the options and the model elements the view shows (those not hidden, of categories shown).
        /// </summary>
        public bool Export(string folder, string name, ICollection<ElementId> views, DWGExportOptions options)
        {
            var lines = new List<string>();
            foreach (View view in views.Select(GetElement))
            {
                lines.Add($"view {view.Name} units {options.TargetUnit} solids {options.ExportOfSolids} shared {options.SharedCoords}");
                lines.AddRange(new FilteredElementCollector(this, view.Id).WhereElementIsNotElementType()
                    .Where(e => !(e is View) && (e.Category == null || !view.GetCategoryHidden(e.Category.Id)))
                    .Select(e => $"{e.Id} {e.Category?.Name}"));
            }
            File.WriteAllLines(Path.Combine(folder, name + ".dwg"), lines);
            return true;
        }
    }

    public partial class View
    {
        readonly HashSet<ElementId> hiddenCategories = new HashSet<ElementId>();

        public ViewDetailLevel DetailLevel { get; set; }

        /// <summary>The view's name under its older API member.</summary>
        public string ViewName { get => Name; set => Name = value; }

        public bool GetCategoryHidden(ElementId categoryId) => hiddenCategories.Contains(categoryId);

        public void SetCategoryHidden(ElementId categoryId, bool hide)
        {
            Document.CheckModifiable();
            if (hide) hiddenCategories.Add(categoryId); else hiddenCategories.Remove(categoryId);
        }
    }

    public partial class View3D
    {
        /// <summary>A new isometric 3D view of the type, named "{3D}" as Revit names it first.</summary>
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            document.CheckModifiable();
            return document.AddElement(new View3D { ViewType = ViewType.ThreeD, Name = "{3D}", ViewDirection = new XYZ(-1, 1, -1).Normalize(), TypeId = viewFamilyTypeId });
        }
    }

    public static partial class LabelUtils
    {
        /// <summary>The category's name without its prefix (OST_Walls: Walls).</summary>
        public static string GetLabelFor(BuiltInCategory category) => category.ToString().Replace("OST_", "");
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        /// <summary>The application with this document active.</summary>
        public UIApplication Application => new UIApplication { ActiveUIDocument = this };
    }
}

namespace Autodesk.Revit.UI.Events
{
    public partial class DialogBoxShowingEventArgs : EventArgs { }
}

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>A terrain surface through its points.</summary>
    public partial class TopographySurface : Element
    {
        readonly List<XYZ> points = new List<XYZ>();

        public static TopographySurface Create(Document document, IList<XYZ> points)
        {
            document.CheckModifiable();
            if (points.Count < 3)
                throw new Exceptions.ArgumentException("A surface needs three points at least.");
            var surface = new TopographySurface { Category = new Category(BuiltInCategory.OST_Topography, "Topography") };
            surface.points.AddRange(points);
            return document.AddElement(surface);
        }

        public IList<XYZ> GetPoints() => points.ToList();
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public string VersionNumber { get; set; } = "2024";

        /// <summary>The model a file holds: an empty one named by the file here (no file format is read); a missing file throws.</summary>
        public Autodesk.Revit.DB.Document OpenDocumentFile(string fileName) =>
            File.Exists(fileName)
                ? new Autodesk.Revit.DB.Document { PathName = fileName, Title = Path.GetFileNameWithoutExtension(fileName) }
                : throw new Autodesk.Revit.Exceptions.ArgumentException("The file does not exist.");
    }
}

namespace Autodesk.Revit.UI
{
    public enum ContextualHelpType { Url, ContextId, ChmFile }

    public partial class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { }

        /// <summary>No help viewer here: it opens nothing.</summary>
        public void Launch() { }
    }
}
