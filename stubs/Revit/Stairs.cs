// Stand-in for Revit's API (stairs, their runs and run labels, text note options, annotation symbols, failure preprocessing), written from this project's calls.
// The stairs members below are those the arrow job calls (several have other names in the real API); they hold what a test sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Architecture
{
    public enum StairsRunType { Straight, Circular, UShaped, LShaped }

    /// <summary>A step of the stairs: where its tread starts.</summary>
    public partial class StairsStepData
    {
        public XYZ StartPoint { get; set; }
    }

    public partial class Stairs : Element
    {
        public List<ElementId> Runs { get; } = new List<ElementId>();
        public List<StairsStepData> Steps { get; } = new List<StairsStepData>();
        public double ClearWidth { get; set; }
        public Line BaseElevationLine { get; set; }
        public ICollection<ElementId> GetStairsRuns() => Runs.ToList();
        public StairsStepData GetStepData(int index) => Steps[index];
    }

    public partial class StairsRun : Element
    {
        public int NumberOfTreads { get; set; }
        public int StepsBeforeLanding { get; set; }
        public int StepsAfterLanding { get; set; }
        public StairsRunType StairsRunType { get; set; }
        public XYZ RunBase { get; set; }
        public XYZ RunEnd { get; set; }
        public XYZ RunBaseTangent { get; set; }
        public XYZ RunEndTangent { get; set; }
        public XYZ Centre { get; set; }
        public double Radius { get; set; }
        public bool Flipped { get; set; }
        public double TreadsProjectionAngle { get; set; }
        public Element Label { get; set; }
        public ElementId ParentStairsId { get; set; }
        public int GetStepsBeforeLanding(int a, int b, int c) => StepsBeforeLanding;
        public int GetStepsAfterLanding(int a, int b, int c) => StepsAfterLanding;
    }

    /// <summary>The label of a run in a plan view: its extent and where it sits.</summary>
    public partial class StairsRunLabel : Element
    {
        XYZ labelLocation;
        public XYZ TopLeft { get; set; }
        public XYZ BottomRight { get; set; }

        public XYZ LabelLocation
        {
            get => labelLocation;
            set { Document?.CheckModifiable(); labelLocation = value; }
        }
    }

    /// <summary>Edits stairs; no transaction may be open when it starts, and it must start before it commits.</summary>
    public partial class StairsEditScope
    {
        readonly Document document;
        bool started;

        public StairsEditScope(Document document, string name) { this.document = document; }

        public ElementId Start(ElementId stairsId)
        {
            if (document.IsModifiable)
                throw new Exceptions.InvalidOperationException("A transaction is open in the document.");
            started = true;
            return stairsId;
        }

        public TransactionStatus Commit(IFailuresPreprocessor failuresPreprocessor)
        {
            if (!started)
                throw new Exceptions.InvalidOperationException("The stairs edit scope has not been started.");
            started = false;
            return TransactionStatus.Committed;
        }
    }
}

namespace Autodesk.Revit.DB
{
    using Autodesk.Revit.DB.Architecture;

    public enum HorizontalTextAlignment { Left, Center, Right, Justify }
    public enum VerticalTextAlignment { Top, Middle, Bottom }

    public partial class TextNoteOptions
    {
        public TextNoteOptions(ElementId typeId) { TypeId = typeId; }
        public ElementId TypeId { get; set; }
        public HorizontalTextAlignment HorizontalAlignment { get; set; }
        public VerticalTextAlignment VerticalAlignment { get; set; }
        public double Rotation { get; set; }
    }

    public partial class TextNote
    {
        public double Rotation { get; private set; }

        public static TextNote Create(Document document, ElementId viewId, XYZ position, string text, TextNoteOptions options)
        {
            var note = Create(document, viewId, position, text, options.TypeId);
            note.Rotation = options.Rotation;
            return note;
        }
    }

    public partial class AnnotationSymbol : FamilyInstance { }

    public partial class Element
    {
        public bool Pinned { get; set; }
    }

    public partial class Reference
    {
        /// <summary>"&lt;view&gt;:0:INSTANCE:&lt;run id&gt;:&lt;start&gt;#&lt;end&gt;" refers to that run's label.</summary>
        public static Reference ParseFromStableRepresentation(Document document, string representation)
        {
            var parts = representation.Split(':');
            var run = document.GetElement(new ElementId(long.Parse(parts[3]))) as StairsRun;
            return new Reference(run.Label.Id);
        }
    }

    public enum FailureProcessingResult { Continue, ProceedWithCommit, ProceedWithRollBack, WaitForUserInput }

    /// <summary>The failures of a commit; the stand-in raises none.</summary>
    public partial class FailuresAccessor
    {
        public void DeleteAllWarnings() { }
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Document
    {
        /// <summary>Places a line-based annotation symbol in the view.</summary>
        public FamilyInstance NewFamilyInstance(Line line, FamilySymbol symbol, View specView)
        {
            document.CheckModifiable();
            var instance = new AnnotationSymbol { Symbol = symbol, Name = symbol.Name, Category = symbol.Category, Location = new LocationCurve { Curve = line } };
            return document.AddElement(instance);
        }

        /// <summary>Places the symbol along the line gathering the labels; the instance gets its own copies of the symbol's parameters.</summary>
        public FamilyInstance NewFamilyInstance(Line line, IEnumerable<ElementId> labelIds, ElementId labelId, FamilySymbol symbol)
        {
            document.CheckModifiable();
            var instance = new FamilyInstance { Symbol = symbol, Name = symbol.Name, Category = symbol.Category, Location = new LocationCurve { Curve = line } };
            foreach (var p in symbol.Parameters)
                instance.AddParameter(new Parameter(p.Definition, p.StorageType));
            return document.AddElement(instance);
        }
    }
}
