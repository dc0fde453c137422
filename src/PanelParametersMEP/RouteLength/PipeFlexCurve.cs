/*
 * Wraps an element as a segment validated by base-class steps, with no system step.
 */
using Autodesk.Revit.DB;



namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe flex class
    /// </summary>
    class PipeFlexCurve : BasicSegment
    {
        public PipeFlexCurve(Element element) : base(element) { }

        /// <summary>
        /// Length comes last, after the points step.
        /// </summary>
        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
