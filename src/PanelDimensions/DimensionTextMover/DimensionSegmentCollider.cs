/*
 * Wraps one Revit dimension, or one segment of it, so that its text can be moved to the middle of
 * its line or past its end, and later put back. DimensionContainer builds geometry for the whole
 * dimension and a DimensionSegmentContainer for each segment. AnalyzeAndRepair first clears what
 * an earlier pass drew, then repairs either every segment or the dimension itself. Repair works
 * out a position, writes it through the overridable SetTextPosition, and may draw four detail
 * lines that Clear later deletes. Every method that writes to the model must run inside an open
 * Transaction.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelDimensions.DimensionTextMover
{
    public partial class DimensionObject
    {
        protected Dimension Dimension;
        protected DimensionGeometry Geometry;
        protected DimensionText Text;
        protected List<DetailCurve> WitnessLines;

        public Document Document
        {
            get
            {
                return Dimension.Document;
            }
        }

        public DimensionObject(Dimension dimension)
        {
            Dimension = dimension;
        }

        /// <summary>
        /// Draws four lines: the first and third start at the beginning of the dimension line, and
        /// the second and fourth start at its end. Geometry must already be set before this is
        /// called.
        /// </summary>
        protected void CreateWitnessLines()
        {
            // Every line drawn is kept, so Clear deletes them all.
            WitnessLines = new List<DetailCurve>();
            WitnessLines.Add(CreateWitnessLine(Geometry.Leader1.Direction, true));
            WitnessLines.Add(CreateWitnessLine(Geometry.Leader2.Direction, false));
            WitnessLines.Add(CreateWitnessLine(Geometry.Leader1.End, true));
            WitnessLines.Add(CreateWitnessLine(Geometry.Leader2.End, false));
        }

        private DetailCurve CreateWitnessLine(XYZ vector, bool firstLine)
        {
            // A linear dimension's curve is a line.
            Line leaderLine = (Line)Dimension.Curve;
            XYZ vectorOffset = GetVector(vector, firstLine);

            // The line starts at the chosen end of the dimension line and runs one internal unit
            // (a foot) along Y from there.
            Line witnessLine = Line.CreateBound(
                    leaderLine.GetEndPoint(firstLine ? 0 : 1),
                    leaderLine.GetEndPoint(firstLine ? 0 : 1) + vectorOffset
                );

            // The line is placed in the document's active view and drawn with the dimension's own
            // line style.
            DetailLine detailLine = Document.Create.NewDetailCurve(Document.ActiveView, witnessLine) as DetailLine;
            detailLine.LineStyle = Dimension.LineStyle;

            return detailLine;
        }

        private static Line GetDimensionLeaderLine(Dimension dimension)
        {
            return (Line)dimension.Curve;
        }

        /// <summary>
        /// Picks a one-unit offset along Y. Its sign depends on whether the given vector matches
        /// the leader direction turned a quarter turn in the XZ plane. For example, with leader
        /// direction (0,0,1) and firstLine true, the comparison vector is (1,0,0). A matching
        /// vector has Z&gt;0 but firstLine set, so the sign is -1 and the offset is (0,-1,0); any
        /// other vector gives (0,1,0).
        /// </summary>
        private XYZ GetVector(XYZ vector, bool firstLine)
        {
            XYZ leaderLineReference = GetDimensionLeaderLine(Dimension).Direction;
            XYZ vectorSegmentComparison = firstLine ? new XYZ(leaderLineReference.Z, 0.0, -leaderLineReference.X) :
                new XYZ(-leaderLineReference.Z, 0.0, leaderLineReference.X);

            XYZ vectorOffset = vector.IsAlmostEqualTo(vectorSegmentComparison) ?
                new XYZ(0, leaderLineReference.Z < 0 && firstLine || leaderLineReference.Z > 0 && !firstLine ? 1 : -1, 0) :
                new XYZ(0, leaderLineReference.Z < 0 && firstLine || leaderLineReference.Z > 0 && !firstLine ? -1 : 1, 0);

            return vectorOffset;
        }

        public void Clear()
        {
            if (Text != null)
                Text.Clear();

            if (WitnessLines is null)
                return;

            // Null entries and elements that are no longer valid, such as ones already deleted,
            // are skipped so that Delete is not called on them. The list is then dropped so the
            // next CreateWitnessLines starts fresh.
            foreach (DetailCurve detailCurve in WitnessLines)
            {
                if (detailCurve is null)
                    continue;

                if (!detailCurve.IsValidObject)
                    continue;

                Document.Delete(detailCurve.Id);
            }

            WitnessLines = null;
        }

        /// <summary>
        /// Returns true exactly when both Geometry and WitnessLines are set.
        /// </summary>
        public bool AnalyzeCollisions()
        {
            if (Geometry is null)
                return false;

            if (WitnessLines is null)
                return false;

            return true;
        }

        public virtual void SetTextPosition(XYZ position)
        {
            Dimension.TextPosition = position;
        }

        /// <summary>
        /// On the dimension line: the middle of the line. Outside the dimension: past the end of the line by the
        /// leader length (set in centimetres). Null when neither is chosen.
        /// </summary>
        public XYZ CalculateTextPosition(Properties properties)
        {
            if (properties.MoveOnDimension)
                return Geometry.CenterPoint;

            // LeaderValue is divided by 30.48 to turn centimetres into Revit's internal feet. For
            // example, Value 3 and LeaderValue 15.24 give 1.5 + 0.5, so the text lands 2 feet from
            // the centre along Direction.
            if (properties.MoveOutsideDimension)
                return Geometry.CenterPoint + Geometry.Direction * (Geometry.Value / 2 + properties.LeaderValue / 30.48);

            return null;
        }

        /// <summary>
        /// Moves the text where the properties set; with a reference, the witness lines are drawn to it.
        /// </summary>
        public void Repair(Properties properties)
        {
            XYZ position = CalculateTextPosition(properties);
            if (position is null)
                return;

            // SetTextPosition is virtual, so a segment container writes to its segment rather than
            // to the whole dimension.
            SetTextPosition(position);

            // Lines are drawn only when WithReference is set, and only after the text has moved.
            if (properties.WithReference)
                CreateWitnessLines();
        }

        /// <summary>
        /// Puts the text back at the dimension line and deletes the lines drawn for it.
        /// </summary>
        public virtual void Reset()
        {
            Clear();
            Dimension.ResetTextPosition();
        }
    }

    public class DimensionContainer : DimensionObject
    {
        public List<DimensionSegmentContainer> Segments;

        public DimensionContainer(Dimension dimension) : base(dimension)
        {
            InitializeProperties(dimension);
        }

        public bool IsSegmented
        {
            get
            {
                // Revit reports zero segments for a dimension with a single segment, so only
                // multi-segment dimensions are handled segment by segment.
                return Dimension.NumberOfSegments > 0;
            }
        }

        private void InitializeProperties(Dimension dimension)
        {
            InitializeGeometry();
            InitializeSegments();
        }

        private void InitializeGeometry()
        {
            Geometry = new DimensionGeometry(Dimension);
        }

        private void InitializeSegments()
        {
            // Built once in the constructor, so the list reflects the segments the dimension had
            // at that moment.
            Segments = Dimension.Segments.Cast<DimensionSegment>().Select(segment => new DimensionSegmentContainer(Dimension, segment)).ToList();
        }

        private void AnalyzeSegments(Properties properties)
        {
            foreach (DimensionSegmentContainer segment in Segments)
                segment.Repair(properties);
        }

        /// <summary>
        /// Clears what an earlier run drew, then moves the text of each segment, or the dimension's own.
        /// </summary>
        public void AnalyzeAndRepair(Properties properties)
        {
            // Clearing both levels first removes lines left by an earlier pass, whichever level
            // drew them.
            Clear();
            Segments.ForEach(segment => segment.Clear());

            if (IsSegmented)
                AnalyzeSegments(properties);
            else
                Repair(properties);
        }

        public override void Reset()
        {
            base.Reset();
            // The dimension's own text and lines are reset first, then each segment's.
            Segments.ForEach(segment => segment.Reset());
        }

        #region STATIC

        public override void SetTextPosition(XYZ position)
        {
            Dimension.TextPosition = position;
        }

        /// <summary>
        /// Wraps the dimension for a single pass; the caller needs an open transaction because this
        /// writes to the model.
        /// </summary>
        public static void Analyze(Dimension dimension, Properties properties)
        {
            new DimensionContainer(dimension).AnalyzeAndRepair(properties);
        }

        #endregion
    }

    public class DimensionSegmentContainer : DimensionObject
    {
        private DimensionSegment Segment;

        public DimensionSegmentContainer(Dimension dimension, DimensionSegment segment) : base(dimension)
        {
            InitializeProperties(dimension, segment);
        }

        private void InitializeProperties(Dimension dimension, DimensionSegment segment)
        {
            Segment = segment;
            Geometry = new SegmentGeometry(dimension, segment);
        }

        public override void SetTextPosition(XYZ position)
        {
            // Moves only this segment's text, leaving the other segments of the dimension as they
            // are.
            Segment.TextPosition = position;
        }

        public override void Reset()
        {
            Clear();
            Segment.ResetTextPosition();
        }
    }

    public class DimensionText
    {
        private DimensionGeometry Geometry;
        public double Width;
        public double Height;

        public List<DetailCurve> Outlines;

        public DimensionText(DimensionGeometry geometry)
        {
            InitializeProperties(geometry);
        }

        private void InitializeProperties(DimensionGeometry geometry)
        {
            Geometry = geometry;
        }

        private void CalculateDimensions()
        {
            Width = 2;
            Height = 2;
        }

        private void CreateOutlines()
        {
        }

        /// <summary>
        /// Only drops the list; it deletes no elements from the document.
        /// </summary>
        public void Clear()
        {
            if (Outlines is null)
                return;

            Outlines = null;
        }
    }
}
