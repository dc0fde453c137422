using Autodesk.Revit.DB;

using RevitTools.Utils.Logger;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe transition class
    /// </summary>
    class PipeTransition : BasicSegment
    {
        /// <summary>
        /// Returns true without inspecting anything, so every transition passes.
        /// </summary>
        public bool IsValidElement() => true;
    }
}
