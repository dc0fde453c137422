/*
 * Measures a pipe elbow. After its model, connectors, system and end points are read, the length
 * comes from the connector-based angle-and-radii helper; any failed step returns false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class PipeElbow : BasicSegment
    {
        public PipeElbow(Element element) : base(element) { }

        static PipeElbow() =>
            LicenseManager.Validate(typeof(PipeElbow));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthAngleRadii();
    }
}
