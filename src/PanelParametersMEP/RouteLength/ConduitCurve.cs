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
            if (!GetMepModel())
                return false;

            // The length is read from the model before connectors are gathered, so Length may be
            // set even when the element is then rejected.
            Length = MepModel.GetDimensionValue("RBS_CURVE_LENGTH");
            // A zero or negative length rejects the conduit even when its connectors are found.
            return GetConnectorsByMepModel() && Length > 0;

        }
    }
}
