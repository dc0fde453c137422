/*
 * Wraps an element as a segment validated by base-class steps, ending in the two-point length.
 */
using Autodesk.Revit.DB;


namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe transition class
    /// </summary>
    class PipeTransition : BasicSegment
    {
        public PipeTransition(Element element) : base(element) { }

        /// <summary>
        /// The system step must succeed before points and length run.
        /// </summary>
        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints() &&
            GetLengthTwooPoints();
    }
}
