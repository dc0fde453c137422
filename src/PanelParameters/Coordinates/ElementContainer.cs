using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// Every class here validates its license in the static constructor, so the first use of the type
/// throws if the check fails.
/// </summary>
[LicenseProvider(typeof(AddinLicenseProvider))]
public class ElementContainer
{
    public bool InGroup => Element.IsInGroup();

    private Element Element;
    private XYZ Location;
    private XYZ GlobalPoint;
    private XYZ LocalPoint;
    private CoordMapper CoordMapper;

    static ElementContainer()
    {
        LicenseManager.Validate(typeof(ElementContainer));
    }

    private ElementContainer(ElementId idElement, CoordMapper coordMapper)
    {
        Element = idElement.GetElement();
        CoordMapper = coordMapper;
        InitializeProperties();
    }

    private ElementContainer(Element element, CoordMapper coordMapper)
    {
        Element = element;
        CoordMapper = coordMapper;
        InitializeProperties();
    }

    /// <summary>
    /// The three points are computed once, at construction; a later move of the element is only
    /// seen by a new container.
    /// </summary>
    private void InitializeProperties()
    {
        Location = Element.GetLocationPoint();
        GlobalPoint = CoordMapper.CalculateOnGlobal(Location);
        LocalPoint = CoordMapper.CalculateOnLocal(Location);
    }

    private void SetParameter(string parameterName, XYZ sourcePoint, Coordinate coordinate)
    {
        var coordValue = GetCoordinateValue(sourcePoint, coordinate);
        if (coordValue != null)
            Element.SetParameterValue(parameterName, coordValue.Value);
    }

    /// <summary>
    /// Any Coordinate other than X, Y or Z gives null, which makes SetParameter skip the write.
    /// </summary>
    double? GetCoordinateValue(XYZ point, Coordinate coordinate)
    {
        switch (coordinate)
        {
            case Coordinate.X:
                return point.X.ConvertByUnits();
            case Coordinate.Y:
                return point.Y.ConvertByUnits();
            case Coordinate.Z:
                return point.Z.ConvertByUnits();
            default:
                return null;
        }
    }

    /// <summary>
    /// values maps an axis to the parameter name to fill; axes not in the dictionary are left
    /// untouched. Local writes the point relative to the survey point, any other choice the global
    /// point.
    /// </summary>
    public void SetCoordinates(Dictionary<Coordinate, string> values, DefaultPoint defaultPoint)
    {
        XYZ globalPoint = defaultPoint == DefaultPoint.Local ? LocalPoint : GlobalPoint;

        foreach (Coordinate coordinate in values.Keys)
        {
            string parameterName = values[coordinate];
            SetParameter(parameterName, globalPoint, coordinate);
        }
    }
    
    /// <summary>
    /// Returns null for elements outside Dataset.Categories, so callers must check the result.
    /// </summary>
    public static ElementContainer Initialize(Element element, CoordMapper coordMapper)
    {
        if (!element.PassesFilter())
            return null;
        return new ElementContainer(element, coordMapper);
    }

    public static ElementContainer Initialize(ElementId idElement, CoordMapper coordMapper)
    {
        if (!idElement.PassesFilter())
            return null;
        return new ElementContainer(idElement, coordMapper);
    }

}
