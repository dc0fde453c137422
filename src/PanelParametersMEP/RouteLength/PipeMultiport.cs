/*
 * Wraps an element as a segment whose validity is the short-circuit chain of base-class steps
 * below.
 */
using Autodesk.Revit.DB;



namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe multiport class
    /// </summary>
    class PipeMultiport : BasicSegment
    {
        public PipeMultiport(Element element) : base(element) { }

        /// <summary>
        /// No length step runs here.
        /// </summary>
        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
