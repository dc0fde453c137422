using Autodesk.Revit.DB;

using RevitTools.Utils.Logger;


namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe flex class
    /// </summary>
    class PipeFlexCurve : BasicSegment
    {
        /// <summary>
        /// Returns true without inspecting anything, so every flex curve passes.
        /// </summary>
        public bool IsValidElement() => true;
    }
}
