/*
 * Wraps an element as a segment whose validity is the chain of base-class steps below.
 */
using Autodesk.Revit.DB;


namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe flange class
    /// </summary>
    class PipeFlange : BasicSegment
    {
        public PipeFlange(Element element) : base(element) { }

        /// <summary>
        /// A false step skips the later ones.
        /// </summary>
        public bool IsValidElement() =>
            GetMepModel() &&
            GetConnectorsByMepModel() &&
            GetMepSystem() &&
            GetPoints();
    }
}
