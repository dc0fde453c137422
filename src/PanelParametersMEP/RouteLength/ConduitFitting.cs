using RevitTools.Helpers;
using RevitTools.Licensing;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class ConduitFitting : BasicSegment
    {
        public ConduitFitting(Element element) : base(element) { }

        static ConduitFitting() =>
            LicenseManager.Validate(typeof(ConduitFitting));

        public bool IsValidElement()
        {
            if (!GetMepModel())
                return false;

            Length = MepModel.GetDimensionValue("RBS_CURVE_LENGTH");
            // A fitting placed by a point has LocationPoint; any other location gives null here
            // and location.Point would throw.
            var location = Element.Location as LocationPoint;
            // The assignment inside the condition stores the location point as StartPoint,
            // overwriting whatever GetPoints set from the model's connectors.
            return GetConnectorsByMepModel() &&
                   GetPoints() &&
                   Length > 0 &&
                   (StartPoint = location.Point) != null;
        }
    }
}
