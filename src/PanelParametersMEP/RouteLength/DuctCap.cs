/*
 * Measures a duct cap by reading its model, connectors, system and end points in turn, then taking
 * the distance between the start and end points as its length; any failed step returns false.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctCap : BasicSegment
    {
        public DuctCap(Element element) : base(element) { }

        static DuctCap() =>
            LicenseManager.Validate(typeof(DuctCap));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
