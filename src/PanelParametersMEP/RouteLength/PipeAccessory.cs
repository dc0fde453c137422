/*
 * Measures a pipe accessory. Unlike the duct accessory chain, this one ends with a length step, so
 * a valid accessory gets the distance between its start and end points.
 */
using Autodesk.Revit.DB;
using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class PipeAccessory : BasicSegment
    {
        public PipeAccessory(Element element) : base(element) { }

        static PipeAccessory() =>
            LicenseManager.Validate(typeof(PipeAccessory));

        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
