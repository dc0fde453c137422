using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

[LicenseProvider(typeof(AddinLicenseProvider))]
public static class Extensions
{
    static Extensions()
    {
        LicenseManager.Validate(typeof(Extensions));
    }

    public static bool PassesFilter(this Element element)
    {
        return Dataset.Categories.Contains(element.GetElementCategory());
    }
    public static bool PassesFilter(this ElementId idElement)
    {
        return idElement.GetElement().PassesFilter();
    }

    public static bool IsInGroup(this Element element)
    {
        // -1 is the integer value of an invalid id, meaning the element is not in a group.
        return element.GroupId.IntegerValue != -1;
    }
    public static XYZ GetLocationPoint(this Element element)
    {
        Location location = element.Location;
        // Curve-based elements use the midpoint of the end points, e.g. (0,0,0) and (4,2,0) give
        // (2,1,0).
        if (location is LocationCurve location_curve)
        {
            Curve c = location_curve.Curve;
            return (c.GetEndPoint(0) + c.GetEndPoint(1)) / 2;
        }
        if (location is LocationPoint location_point)
        {
            XYZ pt = location_point.Point;
            return pt;
        }
        // Elements with neither location type use the lower corner of their view-independent
        // bounding box.
        return element.get_BoundingBox(null).Min;
    }
    public static BuiltInCategory GetElementCategory(this Element element)
    {
        return element.EvalCategoryId();
    }

    public static void SetParameterValue(this Element element, string parameterName, double parameterValue)
    {
        Parameter coordinateParameter = element.LookupParameter(parameterName);
        // Missing or read-only parameters and NaN values are skipped without error.
        if (coordinateParameter == null || double.IsNaN(parameterValue) || coordinateParameter.IsReadOnly)
            return;
        coordinateParameter.Set(parameterValue);
    }

    public static double ConvertByUnits(this double value)
    {
        // Treats the input as meters and converts it into the document's length display unit.
        double valueInDocUnits = UnitUtils.Convert(value, UnitTypeId.Meters, ActiveUIDocument.Document.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId());
        return valueInDocUnits;
    }
}
