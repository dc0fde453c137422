/*
 * Checks a duct accessory by reading its model, connectors, system and end points in turn. No
 * length step runs, so a valid accessory keeps Length at 0 and IsLength false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctAccessory : BasicSegment
    {
        public DuctAccessory(Element element) : base(element) { }

        static DuctAccessory() =>
            LicenseManager.Validate(typeof(DuctAccessory));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
