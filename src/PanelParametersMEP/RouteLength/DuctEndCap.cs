/*
 * Checks a duct end cap through its model, connectors, system and end points. It has no length
 * step, so a valid cap leaves Length at 0 and IsLength false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctEndCap : BasicSegment
    {
        public DuctEndCap(Element element) : base(element) { }

        static DuctEndCap() =>
            LicenseManager.Validate(typeof(DuctEndCap));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
