/*
 * Measures a flexible duct from its model's connectors and the distance between its end points.
 * Unlike the rigid duct chains, it reads no system, so MEPSystem stays null.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctFlexCurve : BasicSegment
    {
        public DuctFlexCurve(Element element) : base(element) { }

        static DuctFlexCurve() =>
            LicenseManager.Validate(typeof(DuctFlexCurve));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
