/*
 * Measures a duct transition. Once its model, connectors, system and points are read, the model is
 * cast to DuctFittingAndAccessoryProperties. An Angular transition then uses the
 * angle-and-two-points length, and any other type uses the plain two-point distance.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;
using Autodesk.Revit.DB.Mechanical;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctTransition : BasicSegment
    {
        public DuctTransition(Element element) : base(element) { }

        static DuctTransition() =>
            LicenseManager.Validate(typeof(DuctTransition));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            (((DuctFittingAndAccessoryProperties)MepModel).TransitionType == TransitionType.Angular
                ? GetLengthAngleTwoPoints() : GetLengthTwooPoints());
    }
}
