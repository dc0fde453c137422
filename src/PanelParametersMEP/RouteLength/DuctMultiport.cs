/*
 * Checks a duct multiport fitting through its model, connectors, system and end points. It has no
 * length step, so a valid fitting keeps Length at 0.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctMultiport : BasicSegment
    {
        public DuctMultiport(Element element) : base(element) { }

        static DuctMultiport() =>
            LicenseManager.Validate(typeof(DuctMultiport));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
