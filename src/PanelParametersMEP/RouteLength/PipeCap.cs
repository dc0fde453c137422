/*
 * Measures a pipe cap by reading its model, connectors, system and end points in turn, then taking
 * the distance between the two points as its length; any failed step returns false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class PipeCap : BasicSegment
    {
        public PipeCap(Element element) : base(element) { }

        static PipeCap() =>
            LicenseManager.Validate(typeof(PipeCap));

        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
