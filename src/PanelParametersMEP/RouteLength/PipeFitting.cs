/*
 * Measures a pipe fitting by reading its part type, handing the element to the pipe segment class
 * for that type and copying that segment's length, system and element kind through Take.
 * GetPartType first records the shape of the fitting's first connector, then picks one of nine
 * handlers by part type. Each handler builds its segment, runs IsValidElement and passes the
 * outcome to Take. Part types without a handler return false and leave the result fields at their
 * defaults.
 */
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTools.Licensing;

namespace RevitTools.PanelParametersMEP.RouteLength
{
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
        /// Measures the fitting by the segment class of its part type; false for a part type that
        /// has none or a fitting that cannot be measured.
        /// </summary>
        public bool GetPartType()
        {
            GetRoundFitting();
            // Undefined is used when the element is not a family instance or its model is not a
            // mechanical fitting, so such elements reach the default branch.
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
                // Any part type without a handler returns false before IsLength is read, so a
                // value left from an earlier call on this object is not reported.
                default: return false;
            }
            return IsLength;
        }

        /// <summary>
        /// Takes the measure of a segment.
        /// </summary>
        private void Take(BasicSegment segment, bool isValid, ElementType elementType)
        {
            // isValid comes from the segment's chain, which has already run as an argument, and a
            // failed chain gives Length 0. PipeEndCap has no length step in its chain, so it
            // passes with IsLength true and Length 0.
            IsLength = isValid;
            Length = isValid ? segment.Length : 0;
            // Unlike ElementBasic.Take, this replaces the field outright with the segment's
            // system, and it copies the system even when the chain failed.
            MEPSystem = segment.MEPSystem;
            ElementType = elementType;
        }
        private void GetMultiPort()
        {
            var segment = new PipeMultiport(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeMultiPort);
        }

        private void GetUnion()
        {
            var segment = new PipeUnion(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeUnion);
        }

        private void GetEndCap()
        {
            var segment = new PipeEndCap(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeEndCap);
        }

        private void GetPipeFlange()
        {
            var segment = new PipeFlange(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeFlange);
        }

        private void GetCap()
        {
            var segment = new PipeCap(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeCap);
        }

        private void GetCross()
        {
            var segment = new PipeCross(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeCross);
        }

        private void GetTransition()
        {
            var segment = new PipeTransition(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeTransition);
        }

        private void GetTee()
        {
            var segment = new PipeTee(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeTee);
        }

        private void GetElbow()
        {
            var segment = new PipeElbow(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeElbow);
        }
        private void GetRoundFitting()
        {
            // Takes the shape of the first connector the connector manager enumerates. Invalid is
            // used when the element is not a family instance, has no model or has no connectors.
            ConnectorProfileType = ((Element as FamilyInstance)?.MEPModel?.ConnectorManager.Connectors.Cast<Connector>().FirstOrDefault()?.Shape) ?? ConnectorProfileType.Invalid;
        }
    }
}
