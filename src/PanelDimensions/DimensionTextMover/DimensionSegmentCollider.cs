using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelDimensions.DimensionTextMover
{
    public partial class DimensionObject
    {
        /// <summary>
        /// Base wrapper around one Revit dimension, holding its geometry, text and the detail lines
        /// drawn for it.
        /// </summary>
        protected Dimension Dimension;
        protected DimensionGeometry Geometry;
        protected DimensionText Text;
        protected List<DetailCurve> WitnessLines;

        public Document Document
        {
            get
            {
                // Reads the document from the wrapped dimension, so that dimension must be set and
                // still valid.
                return Dimension.Document;
            }
        }

        public DimensionObject(Dimension dimension)
        {
            Dimension = dimension;
        }

        protected void CreateWitnessLines()
        {
            // The first two calls create detail lines that are never stored, so Clear never
            // deletes them.
            CreateWitnessLine(Geometry.Leader1.Direction, true);
            CreateWitnessLine(Geometry.Leader2.Direction, false);
            // Only the lines drawn from the leader ends are kept in WitnessLines, which must
            // already be non-null here.
            WitnessLines.Add(CreateWitnessLine(Geometry.Leader1.End, true));
            WitnessLines.Add(CreateWitnessLine(Geometry.Leader2.End, false));
        }

        private DetailCurve CreateWitnessLine(XYZ vector, bool firstLine)
        {
            // Casts straight to LocationCurve and Line; a dimension with any other location
            // throws.
            LocationCurve locationCurve = (LocationCurve)Dimension.Location;
            Line leaderLine = (Line)locationCurve.Curve;
            XYZ vectorOffset = GetVector(vector, firstLine);

            // Starts at endpoint 0 for the first leader and endpoint 1 for the second, then runs
            // one unit along Y up or down.
            Line witnessLine = Line.CreateBound(
                    leaderLine.GetEndPoint(firstLine ? 0 : 1),
                    leaderLine.GetEndPoint(firstLine ? 0 : 1) + vectorOffset
                );

            // Drawn in the active view, so this needs an open transaction and a view that accepts
            // detail curves.
            DetailLine detailLine = Document.Create.NewDetailCurve(Document.ActiveView, witnessLine) as DetailLine;
            detailLine.LineStyle = Dimension.LineStyle;

            return detailLine;
        }

        private XYZ GetVector(XYZ vector, bool firstLine)
        {
            XYZ leaderLineReference = GetDimensionLeaderLine(Dimension).Direction;
            // Rotates the leader direction a quarter turn in the XZ plane; the sign depends on
            // which leader it is, so both ends get mirrored results.
            XYZ vectorSegmentComparison = firstLine ? new XYZ(leaderLineReference.Z, 0.0, -leaderLineReference.X) :
                new XYZ(-leaderLineReference.Z, 0.0, leaderLineReference.X);

            // Example: leader Z = 0.5 on the first line with a matching vector gives offset (0,
            // -1, 0); a vector that does not match gives (0, 1, 0).
            XYZ vectorOffset = vector.IsAlmostEqualTo(vectorSegmentComparison) ?
                new XYZ(0, leaderLineReference.Z < 0 && firstLine || leaderLineReference.Z > 0 && !firstLine ? 1 : -1, 0) :
                new XYZ(0, leaderLineReference.Z < 0 && firstLine || leaderLineReference.Z > 0 && !firstLine ? -1 : 1, 0);

            return vectorOffset;
        }

        /// <summary>
        /// Tolerates a null list, null entries and elements that were already deleted. The list is
        /// dropped afterwards, so calling this a second time does nothing.
        /// </summary>
        public void Clear()
        {
            if (Text != null)
                Text.Clear();

            if (WitnessLines is null)
                return;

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
        /// Returns true whenever geometry and witness lines both exist; no collision test is run.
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
        /// Always returns null, so callers must handle a missing position.
        /// </summary>
        public XYZ CalculateTextPosition(Properties properties)
        {
            return null;
        }
    }

    public class DimensionContainer : DimensionObject
    {
        public List<DimensionSegmentContainer> Segments;

        public DimensionContainer(Dimension dimension) : base(dimension)
        {
        }

        public bool IsSegmented
        {
            get
            {
                // Always reports segmented, whatever the dimension is.
                return true;
            }
        }

        private void InitializeProperties(Dimension dimension)
        {
        }

        private void InitializeGeometry()
        {
        }

        private void InitializeSegments()
        {
        }

        private void AnalyzeSegments(Properties properties)
        {
        }

        public void AnalyzeAndRepair(Properties properties)
        {
        }

        #region STATIC

        public override void SetTextPosition(XYZ position)
        {
        }

        public static void Analyze(Dimension dimension, Properties properties)
        {
        }

        #endregion
    }

    public class DimensionSegmentContainer : DimensionObject
    {
        private DimensionSegment Segment;

        /// <summary>
        /// The segment argument is never stored, so Segment stays null.
        /// </summary>
        public DimensionSegmentContainer(Dimension dimension, DimensionSegment segment) : base(dimension)
        {
        }

        private void InitializeProperties(Dimension dimension, DimensionSegment segment)
        {
        }

        public override void SetTextPosition(XYZ position)
        {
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
            // Fixed placeholder size of 2 by 2 in internal units, not measured from the text.
            Width = 2;
            Height = 2;
        }

        private void CreateOutlines()
        {
        }

        /// <summary>
        /// Only releases the list; the outline curves are not deleted from the document.
        /// </summary>
        public void Clear()
        {
            if (Outlines is null)
                return;

            Outlines = null;
        }
    }
}
