using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace RevitTools.PanelDimensions.DimensionTextMover
{
    /// <summary>
    /// Geometry wrapper around one Revit dimension. It caches direction, extension lengths, draw
    /// type and the view axis mask when it is built. The text, position, center and length members
    /// return null here; subclasses override them.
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
                return null;
            }
        }

        public virtual XYZ TextPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public virtual XYZ CenterPoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public virtual double? Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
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



        [MethodImpl(MethodImplOptions.NoInlining)]
        public XYZ GetDirection()
        {
            // Value is nullable and must hold a value here. Math.Abs covers negative remainders.
            // For example, Value = PI gives remainder 0, so the direction follows the curve from
            // end 0 to end 1.
            if (Math.Abs(this.Dimension.Value.Value % (Math.PI / 2)) < 1e-6)
            {
                return this.Dimension.Curve.GetEndPoint(1).Subtract(this.Dimension.Curve.GetEndPoint(0)).Normalize();
            }
            if (Math.Abs(this.Dimension.Value.Value % (Math.PI / 3)) < 1e-6)
            {
                return new XYZ(1, -1, 0);
            }
            if (Math.Abs(this.Dimension.Value.Value % (Math.PI / 4)) < 1e-6)
            {
                return new XYZ(1, -1, 0);
            }

            // The fallback points from end 1 to end 0, the reverse of the 90° case.
            return this.Dimension.Curve.GetEndPoint(0).Subtract(this.Dimension.Curve.GetEndPoint(1)).Normalize();
        }
    }
}
