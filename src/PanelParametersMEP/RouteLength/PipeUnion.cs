using Autodesk.Revit.DB;

using RevitTools.Utils.Logger;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe union class
    /// </summary>
    class PipeUnion : BasicSegment
    {
        /// <summary>
        /// Returns true without inspecting anything, so every union passes.
        /// </summary>
        public bool IsValidElement() => true;
    }
}
