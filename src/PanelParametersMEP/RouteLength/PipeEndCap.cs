/*
 * Checks a pipe end cap through its model, connectors, system and end points. It has no length
 * step, so a valid cap leaves Length at 0 and IsLength false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class PipeEndCap : BasicSegment
    {
        public PipeEndCap(Element element) : base(element) { }

        static PipeEndCap() =>
            LicenseManager.Validate(typeof(PipeEndCap));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
