using System.ComponentModel;
using Autodesk.Revit.DB;
using RevitTools.Licensing;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// ElementBasic is public and standalone; it holds the element, length, system and element type
    /// for one building-services element.
    /// </summary>
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    public class ElementBasic
    {
        private Element Element;
        public double Length;
        public bool IsLength;
        public MEPSystem MEPSystem;
        public ElementType ElementType;
        static ElementBasic() => LicenseManager.Validate(typeof(ElementBasic));
        public ElementBasic(Element element) => Element = element;
        /// <summary>
        /// GetelementType returns true for every element, whatever its category.
        /// </summary>
        public bool GetelementType()
        {
            return true;
        }
        /// <summary>
        /// One private Get method exists per element kind: pipe, duct, conduit and cable tray
        /// curves, fittings, flex curves and accessories.
        /// </summary>
        private void GetPipeCurve()
        {
        }

        private void GetPipeFitting()
        {
        }

        private void GetPipeFlexCurve()
        {
        }

        private void GetDuctCurve()
        {
        }

        private void GetDuctFitting()
        {
        }

        private void GetDuctFlexCurve()
        {
        }

        private void GetDuctAccessory()
        {
        }

        private void GetPipeAccessory()
        {
        }

        private void GetConduit()
        {
        }

        private void GetConduitFitting()
        {
        }
        private void GetCableTray()
        {
        }

        private void GetCableTrayFitting()
        {
        }
    }
}
