using Autodesk.Revit.DB;

using RevitTools.Utils.Logger;

namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe flange class
    /// </summary>
    class PipeFlange : BasicSegment
    {
        /// <summary>
        /// Returns true without inspecting anything, so every flange passes.
        /// </summary>
        public bool IsValidElement() => true;
    }
}
