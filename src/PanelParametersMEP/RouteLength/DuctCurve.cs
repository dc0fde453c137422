/*
 * Measures a straight duct through its MEP curve rather than a family model. Connectors and system
 * are read from the curve, then the end points, and the length is the distance between those
 * points.
 */
using Autodesk.Revit.DB;
using RevitTools.Helpers;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctCurve : BasicSegment
    {
        public DuctCurve(Element element) : base(element) { }

        static DuctCurve() =>
            LicenseManager.Validate(typeof(DuctCurve));

        internal bool IsValidElement() => 
            GetMEPCurve() &&
            GetConnectorsByMepCurve() &&
            GetMEPSystemByMepCurve() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
