/*
 * Measures a duct tee after reading its model, connectors, system and end points, choosing the
 * length method from the element's connector transition type parameter. An Abrupt value uses the
 * simplified connector-based length, and any other value uses the two-point distance.
 */
using RevitTools.Licensing;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctTee : BasicSegment
    {
        public DuctTee(Element element) : base(element) { }

        static DuctTee() =>
            LicenseManager.Validate(typeof(DuctTee));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            ((TransitionType) Element.get_Parameter(
                 BuiltInParameter.RBS_CONNECTOR_TRANSITION_TYPE).AsInteger() ==
             TransitionType.Abrupt
                ? GetLengthSimplified()
                : GetLengthTwooPoints());
    }
}
