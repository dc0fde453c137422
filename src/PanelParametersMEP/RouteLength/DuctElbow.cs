/*
 * Measures a duct elbow. After its model, connectors, system and end points are read, the length
 * comes from the connector-based angle-and-radii helper; any failed step returns false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctElbow : BasicSegment
    {
        public DuctElbow(Element element) : base(element) { }

        static DuctElbow() =>
            LicenseManager.Validate(typeof(DuctElbow));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthAngleRadii();
    }
}
