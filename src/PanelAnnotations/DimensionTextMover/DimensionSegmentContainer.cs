using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitTools.Extensions;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    /// <summary>
    /// Holds one segment of a dimension together with its parent Dimension and the segment's
    /// position in it.
    /// </summary>
    public class DimensionSegmentContainer
    {
        #region Private fields

        private Dimension c_dimension;
        private DimensionSegment c_dimensionSegment;
        /// <summary>
        /// Stays 0 when the parameterless constructor is used, which is the same value as the first
        /// segment.
        /// </summary>
        private int c_index;
        private XYZ c_direction;
        /// <summary>
        /// Nullable so that an unknown drawing direction reads as null instead of false.
        /// </summary>
        private bool? c_isDrawnFromLeftToRight;
        private XYZ c_centerPoint;
        /// <summary>
        /// Null until a length is assigned, so zero still means a real length.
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
        /// Null until assigned; create the list before adding lines.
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

        public DimensionSegment DimensionSegment
        {
            get { return c_dimensionSegment; }
            set { c_dimensionSegment = value; }
        }

        public int Index
        {
            get { return c_index; }
            set { c_index = value; }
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

        public DimensionSegmentContainer()
        {

        }

        public DimensionSegmentContainer(Dimension dimension, DimensionSegment dimensionSegment, int index)
        {

        }

        #endregion
    }
}
