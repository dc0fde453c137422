/*
 * Measures a straight pipe through its MEP curve rather than a family model. Connectors and system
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
    internal class PipeCurve : BasicSegment
    {
        public PipeCurve(Element element) : base(element) { }

        static PipeCurve() =>
            LicenseManager.Validate(typeof(PipeCurve));

        internal bool IsValidElement() => 
            GetMEPCurve() &&
            GetConnectorsByMepCurve() &&
            GetMEPSystemByMepCurve() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
