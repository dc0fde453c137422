using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelParameters.FloorPerimeter;

[LicenseProvider(typeof(LicenseProvider))]
public class FloorContainer
{
    private Floor Floor;
    private double Perimeter;

    public FloorContainer(Element element)
    {
        InitializeProperties(element);
    }

    public void SetPerimeterValue(string parameterName)
    {
        // When the floor lacks the parameter, it is skipped without a warning.
        var m2PerimeterParameter = Floor.LookupParameter(parameterName);
        if (m2PerimeterParameter is null) return;

        // Read-only parameters are reported to the warning builder instead of being written.
        if (m2PerimeterParameter.IsReadOnly) Command.WarningBuilder.AddParameterFailedToSet(m2PerimeterParameter.Id);
        else
            m2PerimeterParameter.Set(Perimeter);
    }

    public Definition Definition(string parameterName)
    {
        return Floor.LookupParameter(parameterName)?.Definition;
    }

    private void InitializeProperties(Element element)
    {
        Floor = (Floor)element;
        GetFloorPerimeter();
    }

    private void GetFloorPerimeter()
    {
        // Rectangular openings, embedded walls and shared inserts are counted; shadows are not.
        var openingsOnFloor = Floor.FindInserts(true, false, true, true);
        var shaftsOnFloor = Floor.GetDependentElements(new ElementClassFilter(typeof(ShaftOpening))).ToList();
        var perimeter = Floor.perimet();
        var openingsPerimeter = openingsOnFloor.Sum(element => Floor.Document.GetElement(element).perimet());
        var shaftsPerimeter = shaftsOnFloor.Sum(id => Floor.Document.GetElement(id).perimet());

        // Net value = floor minus openings minus shafts, so 40 - 6 - 4 gives 30, in internal units
        // (feet), as the parameter stores it.
        Perimeter = perimeter - openingsPerimeter - shaftsPerimeter;
    }
}
