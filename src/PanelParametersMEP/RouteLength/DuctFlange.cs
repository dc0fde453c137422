/*
 * Checks a duct flange through its model, connectors, system and end points. It has no length
 * step, so a valid flange keeps Length at 0 and IsLength false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctFlange : BasicSegment
    {
        public DuctFlange(Element element) : base(element) { }

        static DuctFlange() =>
            LicenseManager.Validate(typeof(DuctFlange));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
