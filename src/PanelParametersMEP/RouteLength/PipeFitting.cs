using System.ComponentModel;
using Autodesk.Revit.DB;
using RevitTools.Licensing;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// PipeFitting mirrors DuctFitting but also holds a connector profile type and has a
    /// round-fitting step.
    /// </summary>
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class PipeFitting
    {
        private Element Element;
        public double Length;
        public bool IsLength;
        public MEPSystem MEPSystem;
        private ConnectorProfileType ConnectorProfileType;
        public ElementType ElementType;
        private PartType PartType;
        static PipeFitting() =>
            LicenseManager.Validate(typeof(PipeFitting));
        public PipeFitting(Element element) =>
            Element = element;
        /// <summary>
        /// GetPartType returns true for every element, whatever its part type.
        /// </summary>
        public bool GetPartType()
        {
            return true;
        }
        private void GetMultiPort()
        {
        }

        private void GetUnion()
        {
        }

        private void GetEndCap()
        {
        }

        private void GetPipeFlange()
        {
        }

        private void GetCap()
        {
        }

        private void GetCross()
        {
        }

        private void GetTransition()
        {
        }

        private void GetTee()
        {
        }

        private void GetElbow()
        {
        }
        private void GetRoundFitting()
        {
        }
    }
}
