/*
 * Measures a duct fitting by reading its part type, handing the element to the segment class for
 * that type and copying that segment's result. GetPartType is the entry point: it picks one of
 * nine handlers, and each handler builds a segment, runs its IsValidElement chain and passes the
 * outcome to Take. Length, IsLength, MEPSystem and ElementType are written only through Take, so
 * they keep their defaults when the part type has no handler.
 */
using System.ComponentModel;
using Autodesk.Revit.DB;
using RevitTools.Licensing;

namespace RevitTools.PanelParametersMEP.RouteLength
{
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
        /// Measures the fitting by the segment class of its part type; false for a part type that
        /// has none or a fitting that cannot be measured.
        /// </summary>
        public bool GetPartType()
        {
            // The null-conditional chain yields Undefined when the element is not a family
            // instance or its model is not a mechanical fitting, and that value falls to the
            // default branch.
            PartType = ((Element as FamilyInstance)?.MEPModel as MechanicalFitting)?.PartType ?? PartType.Undefined;
            switch (PartType)
            {
                case PartType.MultiPort: GetMultiPort(); break;
                case PartType.Union: GetUnion(); break;
                case PartType.EndCap: GetEndCap(); break;
                case PartType.PipeFlange: GetPipeFlange(); break;
                case PartType.Cap: GetCap(); break;
                case PartType.Cross: GetCross(); break;
                case PartType.Transition: GetTransition(); break;
                case PartType.Tee: GetTee(); break;
                case PartType.Elbow: GetElbow(); break;
                // Part types without a handler return false at once and leave every result field
                // untouched.
                default: return false;
            }
            return IsLength;
        }

        /// <summary>
        /// Takes the measure of a segment.
        /// </summary>
        private void Take(BasicSegment segment, bool isValid, ElementType elementType)
        {
            // The segment's chain has already run as the isValid argument, so a failed chain gives
            // Length 0. End caps, unions, flanges and multiports have no length step, so they pass
            // with IsLength true and Length 0.
            IsLength = isValid;
            Length = isValid ? segment.Length : 0;
            // The system is copied even when the chain failed, so MEPSystem may be set while
            // IsLength is false.
            MEPSystem = segment.MEPSystem;
            ElementType = elementType;
        }
        private void GetMultiPort()
        {
            var segment = new DuctMultiport(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctMultiPort);
        }

        private void GetUnion()
        {
            var segment = new DuctUnion(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctUnion);
        }

        private void GetEndCap()
        {
            var segment = new DuctEndCap(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctEndCap);
        }

        /// <summary>
        /// The PipeFlange part type is the only flange value in the switch, and here it is measured
        /// with the duct flange class.
        /// </summary>
        private void GetPipeFlange()
        {
            var segment = new DuctFlange(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctFlange);
        }

        private void GetCap()
        {
            var segment = new DuctCap(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctCap);
        }

        private void GetCross()
        {
            var segment = new DuctCross(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctCross);
        }

        private void GetTransition()
        {
            var segment = new DuctTransition(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctTransition);
        }

        private void GetTee()
        {
            var segment = new DuctTee(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctTee);
        }

        private void GetElbow()
        {
            var segment = new DuctElbow(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctElbow);
        }
    }
}
