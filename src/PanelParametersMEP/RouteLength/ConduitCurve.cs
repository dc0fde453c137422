using Autodesk.Revit.DB;
using RevitTools.Helpers;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class ConduitCurve : BasicSegment
    {
        public ConduitCurve(Element element) : base(element) { }

        static ConduitCurve() =>
            LicenseManager.Validate(typeof(ConduitCurve));

        public bool IsValidElement()
        {
            // A conduit is an MEP curve, which has no MEP model, so it is read through the curve.
            if (!GetMEPCurve())
                return false;

            // The length is read from the curve's length parameter before connectors are gathered,
            // so Length may be set even when the element is then rejected.
            GetLengthFromParameter();
            // A zero or negative length rejects the conduit even when its connectors are found.
            return GetConnectorsByMepCurve() && Length > 0;

        }
    }
}
