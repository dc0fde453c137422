/*
 * Checks a duct union through its model, connectors, system and end points. It has no length step,
 * so a valid union keeps Length at 0.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctUnion : BasicSegment
    {
        public DuctUnion(Element element) : base(element) { }

        static DuctUnion() =>
            LicenseManager.Validate(typeof(DuctUnion));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
