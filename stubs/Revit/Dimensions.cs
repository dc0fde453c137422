// Stand-in for Revit's API (dimensions, detail lines, sheets, viewports, save events), written from this project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public XYZ Multiply(double value) => this * value;
    }

    public partial class Document
    {
        /// <summary>
        /// Settable in this stub; in Revit this property is read-only.
        /// </summary>
        public bool IsReadOnly { get; set; }
    }

    public partial class ReferenceArray : IEnumerable<Reference>
    {
        readonly List<Reference> items = new List<Reference>();
        public int Size => items.Count;
        public void Append(Reference reference) => items.Add(reference);
        public Reference get_Item(int index) => items[index];
        public IEnumerator<Reference> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>One measured piece of a dimension with more than two references.</summary>
    public partial class DimensionSegment
    {
        internal XYZ origin;
        public double? Value { get; internal set; }
        public string ValueString => Value?.ToString("0.###");
        public XYZ Origin => origin;
        public XYZ TextPosition { get; set; }
        public void ResetTextPosition() => TextPosition = origin;
    }

    public partial class DimensionSegmentArray : IEnumerable<DimensionSegment>
    {
        internal readonly List<DimensionSegment> items = new List<DimensionSegment>();
        public int Size => items.Count;
        public DimensionSegment get_Item(int index) => items[index];
        public IEnumerator<DimensionSegment> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A linear dimension along its line. Two references measure the line's length; more references split it into
    /// equal segments (the stand-in does not read the references' geometry). The text sits at the middle of the line
    /// until it is moved.
    /// </summary>
    public partial class Dimension : Element
    {
        public Curve Curve { get; set; }
        public ReferenceArray References { get; set; } = new ReferenceArray();
        public View View { get; set; }
        public Element LineStyle { get; set; }
        public double DimensionLineExtension { get; set; }
        public double WitnessLineLength { get; set; }
        public DimensionSegmentArray Segments { get; } = new DimensionSegmentArray();
        public int NumberOfSegments => Segments.Size;
        public double? Value => NumberOfSegments > 0 ? (double?)null : Curve.Length;
        public string ValueString => Value?.ToString("0.###");
        public XYZ Origin => (Curve.GetEndPoint(0) + Curve.GetEndPoint(1)) * 0.5;
        XYZ textPosition;
        public XYZ TextPosition { get => textPosition ?? Origin; set { Document?.CheckModifiable(); textPosition = value; } }
        public void ResetTextPosition() => textPosition = null;
    }

    public partial class CurveElement : Element
    {
        public Element LineStyle { get; set; }
    }

    public partial class DetailCurve : CurveElement { }
    public partial class DetailLine : DetailCurve { }

    public partial class ViewSheet : View
    {
        public string SheetNumber { get; set; } = "";
        public ICollection<ElementId> GetAllViewports() => Document.Elements.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.Id).ToList();
    }

    public partial class Viewport : Element
    {
        public ElementId SheetId { get; set; } = ElementId.InvalidElementId;
        public ElementId ViewId { get; set; } = ElementId.InvalidElementId;
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        /// <summary>A dimension along the line in the view; more than two references make segments.</summary>
        public Dimension NewDimension(View view, Line line, ReferenceArray references)
        {
            document.CheckModifiable();
            if (references.Size < 2)
                throw new Exceptions.ArgumentException("A dimension needs at least two references.");
            var dimension = new Dimension { Curve = line, References = references, View = view, OwnerViewId = view.Id };
            if (references.Size > 2)
            {
                var count = references.Size - 1;
                for (var i = 0; i < count; i++)
                {
                    var a = line.GetEndPoint(0) + (line.GetEndPoint(1) - line.GetEndPoint(0)) * ((double)i / count);
                    var b = line.GetEndPoint(0) + (line.GetEndPoint(1) - line.GetEndPoint(0)) * ((double)(i + 1) / count);
                    var segment = new DimensionSegment { Value = (b - a).GetLength(), origin = (a + b) * 0.5 };
                    segment.TextPosition = segment.origin;
                    dimension.Segments.items.Add(segment);
                }
            }
            return document.AddElement(dimension);
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public partial class DocumentSavingAsEventArgs : EventArgs
    {
        public DocumentSavingAsEventArgs(Document document, string pathName) { Document = document; PathName = pathName; }
        public Document Document { get; }
        public string PathName { get; }
    }

    public partial class DocumentSavedEventArgs : EventArgs
    {
        public DocumentSavedEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB.Events;

    public partial class Application
    {
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved;

        internal void OnDocumentSavingAs(DocumentSavingAsEventArgs args) => DocumentSavingAs?.Invoke(this, args);
    }
}

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>Tells the application before the model takes its new path; nothing is written to disk.</summary>
        public void SaveAs(string filepath)
        {
            Application.OnDocumentSavingAs(new Events.DocumentSavingAsEventArgs(this, filepath));
            PathName = filepath;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIDocument
    {
        public int RefreshCount { get; private set; }
        /// <summary>
        /// This stub only counts the calls and draws nothing; Revit redraws the active view.
        /// </summary>
        public void RefreshActiveView() => RefreshCount++;
    }
}

namespace Autodesk.Revit.UI.Selection
{
    using Autodesk.Revit.DB;

    public partial class Selection
    {
        /// <summary>
        /// The status prompt is ignored in this stub; Revit shows it in the status bar while the
        /// user picks.
        /// </summary>
        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType);
    }
}
