// Stand-in for Revit's API (families and their placement, curves, units, colour overrides, view duplication, document changes), written from this project's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>The family file is not read: the named type of it is added when the file exists.</summary>
        public bool LoadFamilySymbol(string filename, string name, out FamilySymbol symbol)
        {
            CheckModifiable();
            symbol = System.IO.File.Exists(filename) ? AddElement(new FamilySymbol { Name = name }) : null;
            return symbol != null;
        }
    }

    public partial class Element
    {
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
    }

    public partial class Curve
    {
        /// <summary>A straight curve's two end points.</summary>
        public virtual IList<XYZ> Tessellate() => new List<XYZ> { start, end };
    }

    public partial class CurveElement : Element
    {
        public Curve GeometryCurve { get; set; }
    }

    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
    }

    public enum DisplayUnitType { DUT_MILLIMETERS }

    public static partial class UnitUtils
    {
        public static double ConvertFromInternalUnits(double value, DisplayUnitType unit) => value * 304.8;
    }

    public partial class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }

    public partial class OverrideGraphicSettings
    {
        public Color ProjectionLineColor { get; private set; }

        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }
    }

    public enum ViewDuplicateOption { Duplicate, AsDependent, WithDetailing }

    public partial class View
    {
        ElementId primaryViewId = ElementId.InvalidElementId;

        public bool IsTemplate { get; set; }

        public ElementId GetPrimaryViewId() => primaryViewId;

        /// <summary>Browsers, sheets and internal views can't be duplicated; only plans, sections and elevations get dependent views.</summary>
        public bool CanViewBeDuplicated(ViewDuplicateOption option)
        {
            switch (ViewType)
            {
                case ViewType.Undefined: case ViewType.ProjectBrowser: case ViewType.SystemBrowser:
                case ViewType.Internal: case ViewType.DrawingSheet:
                    return false;
                case ViewType.FloorPlan: case ViewType.CeilingPlan: case ViewType.EngineeringPlan: case ViewType.AreaPlan:
                case ViewType.Section: case ViewType.Elevation: case ViewType.Detail:
                    return true;
                default:
                    return option != ViewDuplicateOption.AsDependent;
            }
        }

        /// <summary>
        /// A new view of the same kind named "name Copy n". WithDetailing copies the elements the view owns, with their parameters; a
        /// dependent view keeps this view as its primary view.
        /// </summary>
        public ElementId Duplicate(ViewDuplicateOption option)
        {
            Document.CheckModifiable();
            if (!CanViewBeDuplicated(option))
                throw new Exceptions.InvalidOperationException("The view cannot be duplicated with this option.");
            var copy = (View)Activator.CreateInstance(GetType());
            copy.ViewType = ViewType;
            copy.ViewDirection = ViewDirection;
            copy.Origin = Origin;
            copy.GenLevel = GenLevel;
            copy.cropBox = cropBox;
            copy.cropBoxActive = cropBoxActive;
            var names = new HashSet<string>(Document.Elements.Select(e => e.Name));
            var number = 1;
            while (names.Contains($"{Name} Copy {number}")) number++;
            copy.Name = $"{Name} Copy {number}";
            if (option == ViewDuplicateOption.AsDependent)
                copy.primaryViewId = Id;
            Document.AddElement(copy);
            if (option == ViewDuplicateOption.WithDetailing)
                foreach (var owned in Document.Elements.Where(e => e.OwnerViewId == Id).ToList())
                {
                    var detail = owned.Copy();
                    detail.OwnerViewId = copy.Id;
                    detail.BoundingBox = owned.BoundingBox;
                    Document.AddElement(detail);
                }
            return copy.Id;
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentChangedEventArgs : EventArgs
    {
        readonly Document document;
        readonly ICollection<ElementId> added;

        public DocumentChangedEventArgs(Document document, ICollection<ElementId> added)
        {
            this.document = document;
            this.added = added;
        }

        public Document GetDocument() => document;
        public ICollection<ElementId> GetAddedElementIds() => added.ToList();
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        internal void OnDocumentChanged(DocumentChangedEventArgs args) => DocumentChanged?.Invoke(this, args);
    }
}

namespace Autodesk.Revit.UI
{
    using Autodesk.Revit.DB;

    public partial class UIDocument
    {
        /// <summary>
        /// Places one instance at each point the user picks, each in a change of its own, until Esc, which
        /// throws as Revit does.
        /// </summary>
        public void PromptForFamilyInstancePlacement(FamilySymbol symbol)
        {
            if (Document.IsModifiable)
                throw new Exceptions.InvalidOperationException("A transaction is open in the document.");
            while (true)
            {
                var point = Selection.PickPoint(null);
                var instance = new FamilyInstance { Name = symbol.Name, Symbol = symbol, Location = new LocationPoint { Point = point } };
                using (var transaction = new Transaction(Document))
                {
                    transaction.Start();
                    Document.AddElement(instance);
                    transaction.Commit();
                }
                Document.Application.OnDocumentChanged(new DocumentChangedEventArgs(Document, new[] { instance.Id }));
            }
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    public partial class Selection
    {
        /// <summary>Stand-in only: the objects the user will pick, in order. An empty queue is an Esc.</summary>
        public Queue<Reference> ReferencesToPick { get; } = new Queue<Reference>();

        public Reference PickObject(ObjectType objectType)
        {
            if (ReferencesToPick.Count == 0)
                throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return ReferencesToPick.Dequeue();
        }
    }
}
