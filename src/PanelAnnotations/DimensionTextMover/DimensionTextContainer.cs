using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitTools.Extensions;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    /// <summary>
    /// Describes a dimension's text: its string, size and position, and the detail curves drawn
    /// around it.
    /// </summary>
    public class DimensionTextContainer
    {
        #region Private fields

        private string c_value;
        private double c_width;
        private double c_height;
        /// <summary>
        /// Null until assigned, like the other reference fields in this class.
        /// </summary>
        private XYZ c_pointPosition;
        /// <summary>
        /// Null until assigned. It holds DetailCurve elements, which are elements in the document.
        /// </summary>
        private List<DetailCurve> c_outlineLines;

        #endregion

        #region Public properties

        public string Value
        {
            get { return c_value; }
            set { c_value = value; }
        }

        public double Width
        {
            get { return c_width; }
            set { c_width = value; }
        }

        public double Height
        {
            get { return c_height; }
            set { c_height = value; }
        }

        public XYZ PointPosition
        {
            get { return c_pointPosition; }
            set { c_pointPosition = value; }
        }

        public List<DetailCurve> OutlineLines
        {
            get { return c_outlineLines; }
            set { c_outlineLines = value; }
        }

        #endregion

        #region Constructors

        public DimensionTextContainer()
        {

        }

        public DimensionTextContainer(Dimension dimension, string value, XYZ pointPosition, XYZ direction, DimensionType dimensionType, bool isDrawnFromLeftToRight)
        {

        }

        #endregion

        #region Public methods

        public void GetAndDrawOutlineLines(bool isDrawnFromLeftToRight, XYZ direction, Dimension dimension)
        {

        }

        #endregion
    }
}
