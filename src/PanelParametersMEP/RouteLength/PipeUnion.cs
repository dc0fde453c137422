/*
 * Wraps an element as a segment whose validity is the chain of base-class steps below.
 */
using Autodesk.Revit.DB;


namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe union class
    /// </summary>
    class PipeUnion : BasicSegment
    {
        public PipeUnion(Element element) : base(element) { }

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
