/*
 * Geometry of one segment of a multi-segment dimension. The base is built from the parent
 * dimension, so direction, draw type, extensions and witness lines are the parent's. Value, text,
 * text position and center come from the segment.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace RevitTools.PanelDimensions.DimensionTextMover;

public class SegmentGeometry : DimensionGeometry
{
    private DimensionSegment Segment;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SegmentGeometry(Dimension dimension, DimensionSegment segment) : base(dimension)
    {
        this.Segment = segment;
    }

    public override double Value
    {
        get
        {
            // A segment without a value reads as 0.
            return this.Segment.Value ?? 0;
        }
    }

    public override string Text
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            return this.Segment.ValueString;
        }
    }
    public override XYZ TextPosition
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            return this.Segment.TextPosition;
        }
    }

    public override XYZ CenterPoint
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            return this.Segment.Origin;
        }
    }

    public override double? Length
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {

            // Only the DoubleWitness draw type has a length: the segment value plus the witness
            // extension, e.g. 1.0 and 0.25 give 1.25. Any other draw type gives null.
            if (this.DrawType == DrawType.DoubleWitness)
            {
                return this.Segment.Value.Value + this.WitnessLineExtensionLength;
            }

            return null;
        }
    }
}
