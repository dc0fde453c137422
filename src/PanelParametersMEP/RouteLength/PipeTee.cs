/*
 * Wraps an element as a segment validated by base-class steps, ending in the simplified length.
 */
using Autodesk.Revit.DB;



namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe tee class
    /// </summary>
    class PipeTee : BasicSegment
    {
        public PipeTee(Element element) : base(element) { }

        /// <summary>
        /// Any false step ends the chain.
        /// </summary>
        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthSimplified();
    }
}
