using Autodesk.Revit.DB;

using RevitTools.Utils.Logger;


namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe multiport class
    /// </summary>
    class PipeMultiport : BasicSegment
    {
        /// <summary>
        /// Returns true without inspecting anything, so every multiport passes.
        /// </summary>
        public bool IsValidElement() => true;
    }
}
