using RevitTools.Licensing;
using System.ComponentModel;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctFlange : BasicSegment
    {
        static DuctFlange() =>
            LicenseManager.Validate(typeof(DuctFlange));

        /// <summary>
        /// A flange gathers points but computes no length.
        /// </summary>
        public bool IsValidElement() => 
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
