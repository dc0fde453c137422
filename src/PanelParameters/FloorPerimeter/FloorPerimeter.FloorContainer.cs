using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelParameters.FloorPerimeter;

[LicenseProvider(typeof(LicenseProvider))]
public class FloorContainer
{
    private Floor Floor;
    private string Perimeter;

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
            m2PerimeterParameter.SetValueString(Perimeter);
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

        // Net value = floor minus openings minus shafts, so 40 - 6 - 4 gives 30. It is written
        // with SetValueString, so it is parsed in the parameter's display units.
        Perimeter = (perimeter - openingsPerimeter - shaftsPerimeter).ToString();
    }
}
