using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitTools.Extensions;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    /// <summary>
    /// Holds a whole dimension with its type, direction, geometry and text data. Per-segment data
    /// goes into Segments.
    /// </summary>
    public class DimensionContainer
    {
        #region Private fields

        private Dimension c_dimension;
        // ReSharper disable once InconsistentNaming
        private bool c_isSegmented = true;
        /// <summary>
        /// Null rather than empty until a list is assigned, so it must be created before segments
        /// are added.
        /// </summary>
        private List<DimensionSegmentContainer> c_segments;
        private DimensionType c_type;
        private XYZ c_direction;
        /// <summary>
        /// Nullable so that an unknown drawing direction reads as null instead of false.
        /// </summary>
        private bool? c_isDrawnFromLeftToRight;
        private XYZ c_centerPoint;
        /// <summary>
        /// Null until a length is assigned, so a real length of zero can still be told apart from
        /// no length.
        /// </summary>
        private double? c_length;
        /// <summary>
        /// Revit stores lengths in feet, so 1 mm becomes 1/304.8, about 0.00328.
        /// </summary>
        private double c_dimensionLineExtensionLength = UnitUtils.ConvertToInternalUnits(1, UnitTypeId.Millimeters);
        /// <summary>
        /// Zero millimetres converts to 0, so witness lines get no extra length by default.
        /// </summary>
        private double c_witnessLineExtensionLength = UnitUtils.ConvertToInternalUnits(0, UnitTypeId.Millimeters);
        /// <summary>
        /// Null until assigned; the list must exist before any line is added.
        /// </summary>
        private List<DetailCurve> c_witnessLines;
        private DimensionTextContainer c_textContainer;

        #endregion

        #region Public properties

        public Dimension Dimension
        {
            get { return c_dimension; }
            set { c_dimension = value; }
        }

        // ReSharper disable once InconsistentNaming
        public bool IsSegmented 
        {
            // Starts as true from the field initializer, so the dimension counts as segmented
            // until this is set otherwise.
            get { return c_isSegmented; }
            set { c_isSegmented = value; }
        }

        public List<DimensionSegmentContainer> Segments
        {
            get { return c_segments; }
            set { c_segments = value; }
        }

        public DimensionType Type
        {
            get { return c_type; }
            set { c_type = value; }
        }

        public XYZ Direction
        {
            get { return c_direction; }
            set { c_direction = value; }
        }

        public bool? IsDrawnFromLeftToRight
        {
            get { return c_isDrawnFromLeftToRight; }
            set { c_isDrawnFromLeftToRight = value; }
        }

        public XYZ CenterPoint
        {
            get { return c_centerPoint; }
            set { c_centerPoint = value; }
        }

        public double? Length
        {
            get { return c_length; }
            set { c_length = value; }
        }

        public double DimensionLineExtensionLength
        {
            get { return c_dimensionLineExtensionLength; }
            set { c_dimensionLineExtensionLength = value; }
        }

        public double WitnessLineExtensionLength
        {
            get { return c_witnessLineExtensionLength; }
            set { c_witnessLineExtensionLength = value; }
        }

        public List<DetailCurve> WitnessLines
        {
            get { return c_witnessLines; }
            set { c_witnessLines = value; }
        }

        public DimensionTextContainer TextContainer
        {
            get { return c_textContainer; }
            set { c_textContainer = value; }
        }

        #endregion

        #region Constructors

        public DimensionContainer()
        {

        }

        public DimensionContainer(Dimension dimension)
        {

        }

        #endregion

        #region Public methods

        public bool SetListOfSegments()
        {
            return true;
        }

        public bool SetThisAsSegment()
        {
            return true;
        }

        #endregion
    }
}
