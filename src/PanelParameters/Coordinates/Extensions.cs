using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

using static RevitTools.PanelParameters.Coordinates.ActiveContext;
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
        // Converts a length in internal units (feet) into the document's length display unit.
        double valueInDocUnits = UnitUtils.Convert(value, UnitTypeId.Feet, ActiveUIDocument.Document.GetUnits().GetFormatOptions(SpecTypeId.Length).GetUnitTypeId());
        return valueInDocUnits;
    }

    public static BuiltInCategory EvalCategoryId(this Element element)
    {
        return element.Category is null ? BuiltInCategory.INVALID : (BuiltInCategory)element.Category.Id.Value;
    }

    public static Element GetElement(this ElementId idElement)
    {
        return ActiveDocument.GetElement(idElement);
    }

    /// <summary>
    /// Writes the coordinates of the elements of the supported categories, in one transaction:
    /// the global ones for Global or Both, the local ones for Local or Both.
    /// </summary>
    public static void SetCoordinates(this Document document, IEnumerable<Element> elements, DefaultPoint defaultPoint,
        Dictionary<Coordinate, string> globalParameters, Dictionary<Coordinate, string> localParameters = null)
    {
        CoordMapper coordMapper = CoordMapper.Create(document);
        using var transaction = new Transaction(document, nameof(SetCoordinates));
        // Inside an updater the document is already modifiable and no transaction may start.
        if (!document.IsModifiable)
            transaction.Start();

        foreach (Element element in elements)
        {
            ElementContainer container = ElementContainer.Initialize(element, coordMapper);
            if (container is null)
                continue;
            if (defaultPoint is DefaultPoint.Global or DefaultPoint.Both && globalParameters != null)
                container.SetCoordinates(globalParameters, DefaultPoint.Global);
            if (defaultPoint is DefaultPoint.Local or DefaultPoint.Both && localParameters != null)
                container.SetCoordinates(localParameters, DefaultPoint.Local);
        }

        if (transaction.GetStatus() == TransactionStatus.Started)
            transaction.Commit();
    }
}
