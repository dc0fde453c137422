/*
 * Measures a pipe cross from its model's connectors. After the system and end points are read, the
 * length comes from the simplified connector-based helper rather than from the two points.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class PipeCross : BasicSegment
    {
        public PipeCross(Element element) : base(element) { }

        static PipeCross() =>
            LicenseManager.Validate(typeof(PipeCross));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthSimplified();
    }
}
