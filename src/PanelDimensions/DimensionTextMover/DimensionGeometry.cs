using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace RevitTools.PanelDimensions.DimensionTextMover
{
    /// <summary>
    /// A witness line of a dimension: the direction it leaves the dimension line in, and the vector to its far end.
    /// </summary>
    public class DimensionLeader
    {
        public XYZ Direction;
        public XYZ End;
    }

    /// <summary>
    /// Geometry wrapper around one Revit dimension. It caches direction, extension lengths, draw
    /// type, witness lines and the view axis mask when it is built. The text, position, center and
    /// length members are the whole dimension's; SegmentGeometry overrides them for one segment.
    /// </summary>
    public class DimensionGeometry
    {

        public Dimension Dimension;
        public XYZ          Direction;
        public DrawType     DrawType;                   //Line, Reference oder DoubleWitness
        public double       DimensionLineExtensionLength;
        public double       WitnessLineExtensionLength;
        /// <summary>
        /// Each component runs from 0 to 1. A component is 0 when that world axis is parallel to
        /// the view direction.
        /// </summary>
        public XYZ          ExcludedViewAxis;           // e.g. if you are in a front view, then Front axis will be excluded
        public DimensionLeader Leader1;
        public DimensionLeader Leader2;

        public Document Document
        {
            get
            {

                return this.Dimension.Document;
            }
        }

        public virtual string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Dimension.ValueString;
            }
        }

        public virtual XYZ TextPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Dimension.TextPosition;
            }
        }

        public virtual XYZ CenterPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Dimension.Origin;
            }
        }

        /// <summary>
        /// The measured value, 0 when the dimension has none of its own (a segmented one).
        /// </summary>
        public virtual double Value
        {
            get
            {
                return this.Dimension.Value ?? 0;
            }
        }

        public virtual double? Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Dimension.Value;
            }
        }






        /// <summary>
        /// Order matters: the extension lengths must be set before InitializeProperties, because
        /// GetDrawType reads WitnessLineExtensionLength.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DimensionGeometry(Dimension dimension)
        {
            this.Dimension = dimension;
            this.Direction = this.GetDirection();
            this.DimensionLineExtensionLength = dimension.DimensionLineExtension;
            this.WitnessLineExtensionLength = dimension.WitnessLineLength;

            this.InitializeProperties();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProperties()
        {
            this.DrawType = this.GetDrawType();
            this.ExcludedViewAxis = this.GetExcludedAxis();

            // Both witness lines leave the dimension line square to it in the view's plane.
            XYZ witness = this.Document.ActiveView.ViewDirection.CrossProduct(this.Direction).Normalize();
            this.Leader1 = new DimensionLeader { Direction = witness, End = witness.Negate() };
            this.Leader2 = new DimensionLeader { Direction = witness, End = witness.Negate() };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DrawType GetDrawType()
        {
            // A dimension with segments is always treated as Reference, whatever its witness
            // length.
            if (this.Dimension.NumberOfSegments > 0)
            {
                return DrawType.Reference;
            }
            // A witness length within 1e-6 of zero counts as none, so rounding noise does not
            // switch the type to DoubleWitness.
            if (Math.Abs(this.WitnessLineExtensionLength) > 1e-6)
            {
                return DrawType.DoubleWitness;
            }

            return DrawType.Line;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private XYZ GetExcludedAxis()
        {
            if (this.Document.ValidActiveView())
            {
                XYZ viewDir = this.Document.ActiveView.ViewDirection.Normalize();

                // Each value is 1 - |cos| of the angle between the view and the axis. For view
                // direction (0,0,1) the result is (1,1,0), which drops Z.
                double booleanX = 1 - Math.Abs(viewDir.DotProduct(XYZ.BasisX));
                double booleanY = 1 - Math.Abs(viewDir.DotProduct(XYZ.BasisY));
                double booleanZ = 1 - Math.Abs(viewDir.DotProduct(XYZ.BasisZ));

                return new XYZ(booleanX, booleanY, booleanZ);
            }

            // A non-axis-aligned active view falls back to (1,1,0), the same mask as a plan view.
            return new XYZ(1, 1, 0);
        }



        /// <summary>
        /// The direction of the dimension line, from its end 0 to its end 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XYZ GetDirection()
        {
            return this.Dimension.Curve.GetEndPoint(1).Subtract(this.Dimension.Curve.GetEndPoint(0)).Normalize();
        }
    }
}
