using System.ComponentModel;
using Autodesk.Revit.DB;
using RevitTools.Licensing;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// This class does not derive from BasicSegment; it keeps its own element, length and system
    /// fields.
    /// </summary>
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    internal class DuctFitting
    {
        private Element Element;
        public double Length;
        public bool IsLength;
        public MEPSystem MEPSystem;
        public ElementType ElementType;
        private PartType PartType;
        static DuctFitting() => LicenseManager.Validate(typeof(DuctFitting));
        public DuctFitting(Element element) => Element = element;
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
    }
}
