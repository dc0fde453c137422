/*
 * Extension helpers used by the tool: tests on the active view, collecting dimensions from the
 * view or a selection, vector maths in Revit's XYZ type, and small document operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitTools.Common;

namespace RevitTools.PanelDimensions.DimensionTextMover;

public static class Extensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool ValidActiveView(this Document document)
    {
        // True only when the view looks straight along one of the six axis directions, compared
        // with Revit's default tolerance; a tilted 3D view gives false.
        if (document.ActiveView.ViewDirection.IsOneOf(XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ, XYZ.BasisX.Negate(), XYZ.BasisY.Negate(), XYZ.BasisZ.Negate()))
        {
            return true;
        }

        return false;
    }

    public static bool IsOneOf(this XYZ vector, params XYZ[] vectors)
    {
        // An empty list gives false.
        return vectors.Any(vector.IsAlmostEqualTo);
    }

    /// <summary>
    /// The dimensions drawn in the active view.
    /// </summary>
    public static List<Element> GetDimensions(this Document document)
    {
        // Scoping the collector to the active view's id keeps dimensions of other views out.
        return new FilteredElementCollector(document, document.ActiveView.Id).OfClass(typeof(Dimension)).ToElements().ToList();
    }

    /// <summary>
    /// The selected dimensions.
    /// </summary>
    public static List<Element> GetDimensions(this Selection selection)
    {
        // OfType drops every selected element that is not a dimension.
        return selection.GetElements().OfType<Dimension>().Cast<Element>().ToList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XYZ GetDirection(this Dimension dimension)
    {
        if (Math.Abs(dimension.Value.Value % (Math.PI / 2)) < 1e-6)
        {
            return new XYZ(1, 0, 0);
        }
        if (Math.Abs(dimension.Value.Value % (Math.PI / 3)) < 1e-6)
        {
            return new XYZ(Math.Cos(Math.PI / 3), -Math.Sin(Math.PI / 3), 0);
        }
        if (Math.Abs(dimension.Value.Value % (Math.PI / 4)) < 1e-6)
        {
            return new XYZ(1, -1, 0);
        }

        return dimension.Curve.GetEndPoint(0).Subtract(dimension.Curve.GetEndPoint(1)).Normalize();

    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XYZ RotateVector(this XYZ vector, XYZ axis, double angleDegree)
    {
        double angleRadians = angleDegree.ConvertToRadians();

        XYZ k = axis.Normalize();

        // Rotation about an axis through the origin, with the angle in degrees; the axis is
        // normalized, so its length does not matter. Example: (1,0,0) about Z by 90 gives (0,1,0),
        // because cos is 0, Z×X is Y and Z·X is 0.
        return vector * Math.Cos(angleRadians) + k.CrossProduct(vector) * Math.Sin(angleRadians) + k * (k.DotProduct(vector)) * (1 - Math.Cos(angleRadians));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double ConvertToRadians(this double angleDegree)
    {
        return angleDegree * Math.PI / 180;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static XYZ GetPointAtDistance(this XYZ startPoint, XYZ vector, double distanceRatio)
    {
        // Example: start (0,0,0), vector (2,0,0), ratio 0.5 gives (1,0,0).
        return startPoint + vector.Multiply(distanceRatio);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DetailCurve CreateCurve(this Document document, XYZ startPoint, XYZ endPoint)
    {
        // Draws a detail line in the active view; like any Revit model change it needs an open
        // transaction.
        return document.Create.NewDetailCurve(document.ActiveView, Line.CreateBound(startPoint, endPoint));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double GetParameterValue(this Element element, BuiltInParameter builtInParameter)
    {
        // Returned in Revit's internal units, so lengths come back in feet.
        return element.get_Parameter(builtInParameter).AsDouble();
    }
}
