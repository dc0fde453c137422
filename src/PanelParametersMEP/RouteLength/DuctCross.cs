/*
 * Measures a duct cross from its model's connectors. After the system and end points are read, the
 * length comes from the simplified connector-based helper rather than from the two points.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctCross : BasicSegment
    {
        public DuctCross(Element element) : base(element) { }

        static DuctCross() =>
            LicenseManager.Validate(typeof(DuctCross));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthSimplified();
    }
}
