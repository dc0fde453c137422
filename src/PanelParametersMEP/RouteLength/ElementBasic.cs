/*
 * Measures one route element. GetelementType reads the element's category and sends it to a
 * handler, which builds the matching segment or fitting class, runs its checks and copies the
 * length, system and element kind onto this object. Pipe and duct fittings go through PipeFitting
 * and DuctFitting, which dispatch again on part type; cable trays read their length directly from
 * a parameter. The public result fields are written only by the chosen handler, so they keep their
 * values when the category has no handler.
 */
using System.ComponentModel;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using RevitTools.Licensing;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    [LicenseProvider(typeof(ToolsLicenseProvider))]
    public class ElementBasic
    {
        public Element Element;
        public double Length;
        public bool IsLength;
        public MEPSystem MEPSystem;
        public ElementType ElementType;
        public List<Connector> ConnectorSet;
        public MEPCurve MEPCurve;
        static ElementBasic() => LicenseManager.Validate(typeof(ElementBasic));
        public ElementBasic() { }
        public ElementBasic(Element element) => Element = element;
        /// <summary>
        /// Measures the element by the segment class of its category; false for a category that
        /// has none or an element that cannot be measured.
        /// </summary>
        public bool GetelementType()
        {
            // The element must have a category. The integer value of its id is cast to
            // BuiltInCategory, so only built-in categories can match a case.
            switch ((BuiltInCategory)Element.Category.Id.IntegerValue)
            {
                case BuiltInCategory.OST_PipeCurves: GetPipeCurve(); break;
                case BuiltInCategory.OST_PipeFitting: GetPipeFitting(); break;
                case BuiltInCategory.OST_FlexPipeCurves: GetPipeFlexCurve(); break;
                case BuiltInCategory.OST_DuctCurves: GetDuctCurve(); break;
                case BuiltInCategory.OST_DuctFitting: GetDuctFitting(); break;
                case BuiltInCategory.OST_FlexDuctCurves: GetDuctFlexCurve(); break;
                case BuiltInCategory.OST_DuctAccessory: GetDuctAccessory(); break;
                case BuiltInCategory.OST_PipeAccessory: GetPipeAccessory(); break;
                case BuiltInCategory.OST_Conduit: GetConduit(); break;
                case BuiltInCategory.OST_ConduitFitting: GetConduitFitting(); break;
                case BuiltInCategory.OST_CableTray: GetCableTray(); break;
                case BuiltInCategory.OST_CableTrayFitting: GetCableTrayFitting(); break;
                default: return false;
            }
            return IsLength;
        }

        /// <summary>
        /// Takes the measure of a segment.
        /// </summary>
        private void Take(BasicSegment segment, bool isValid, ElementType elementType)
        {
            // The segment's chain has already run as isValid, and a failed chain forces Length to
            // 0. For example, a conduit stores its parameter length before reading connectors; if
            // the connector step then fails, Take still records 0.
            IsLength = isValid;
            Length = isValid ? segment.Length : 0;
            // A system that is already set wins. A fresh object starts with null and takes the
            // segment's system, but a system a caller set beforehand is kept even if the segment
            // found another.
            MEPSystem = MEPSystem ?? segment.MEPSystem;
            ElementType = elementType;
        }

        private void GetPipeCurve()
        {
            var segment = new PipeCurve(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeStraight);
        }

        private void GetPipeFitting()
        {
            var fitting = new PipeFitting(Element);
            // Fittings bypass Take. The fitting class dispatches on part type, and its result,
            // including a Length already zeroed on failure, is copied field by field with the same
            // keep-existing rule for the system.
            IsLength = fitting.GetPartType();
            Length = fitting.Length;
            MEPSystem = MEPSystem ?? fitting.MEPSystem;
            ElementType = fitting.ElementType;
        }

        private void GetPipeFlexCurve()
        {
            var segment = new PipeFlexCurve(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeFlex);
        }

        private void GetDuctCurve()
        {
            var segment = new DuctCurve(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctStraight);
        }

        private void GetDuctFitting()
        {
            var fitting = new DuctFitting(Element);
            IsLength = fitting.GetPartType();
            Length = fitting.Length;
            MEPSystem = MEPSystem ?? fitting.MEPSystem;
            ElementType = fitting.ElementType;
        }

        private void GetDuctFlexCurve()
        {
            var segment = new DuctFlexCurve(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctFlex);
        }

        private void GetDuctAccessory()
        {
            var segment = new DuctAccessory(Element);
            Take(segment, segment.IsValidElement(), ElementType.DuctAccessory);
        }

        private void GetPipeAccessory()
        {
            var segment = new PipeAccessory(Element);
            Take(segment, segment.IsValidElement(), ElementType.PipeAccessory);
        }

        private void GetConduit()
        {
            var segment = new ConduitCurve(Element);
            Take(segment, segment.IsValidElement(), ElementType.ConduitStraight);
        }

        private void GetConduitFitting()
        {
            var segment = new ConduitFitting(Element);
            Take(segment, segment.IsValidElement(), ElementType.ConduitFitting);
        }
        private void GetCableTray()
        {
            // Cable trays skip the segment classes: the length goes straight from the element's
            // parameter into Length, and MEPSystem is not touched.
            IsLength = ElementsProperties.LengthFromParameter(Element, out Length, out _);
            ElementType = ElementType.CableTrayStraight;
        }

        private void GetCableTrayFitting()
        {
            // Cable tray fittings reuse the conduit fitting class, so they are measured by its
            // curve-length dimension and location point, then tagged as CableTrayFitting.
            var segment = new ConduitFitting(Element);
            Take(segment, segment.IsValidElement(), ElementType.CableTrayFitting);
        }
    }
}
