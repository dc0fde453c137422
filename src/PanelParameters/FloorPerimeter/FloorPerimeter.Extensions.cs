using System;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.FloorPerimeter;

[LicenseProvider(typeof(LicenseProvider))]
public static class Extensions
{
    /// <summary>
    /// Shorthand for the document's parameter bindings, keyed by definition.
    /// </summary>
    public static BindingMap GetBindingMap(this Document document)
    {
        return document.ParameterBindings;
    }

    /// <summary>
    /// The element binding of the definition, or null when it is not bound.
    /// </summary>
    public static ElementBinding GetElementBinding(this BindingMap bindingMap, Definition definition)
    {
        return definition is null ? null : bindingMap.get_Item(definition) as ElementBinding;
    }

    /// <summary>
    /// The length of an element's outline: an opening's boundary, else the perimeter Revit computes
    /// for a floor or another host.
    /// </summary>
    public static double perimet(this Element element)
    {
        if (element is Opening opening)
        {
            if (!opening.IsRectBoundary)
                return opening.BoundaryCurves.Cast<Curve>().Sum(curve => curve.Length);
            XYZ diagonal = opening.BoundaryRect[1] - opening.BoundaryRect[0];
            return 2 * (Math.Abs(diagonal.X) + Math.Abs(diagonal.Y));
        }

        return element.get_Parameter(BuiltInParameter.HOST_PERIMETER_COMPUTED)?.AsDouble() ?? 0;
    }
}
