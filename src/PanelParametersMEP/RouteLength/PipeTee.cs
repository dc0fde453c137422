using Autodesk.Revit.DB;

using RevitTools.Utils.Logger;


namespace RevitTools.PanelParametersMEP.RouteLength
{
    /// <summary>
    /// Pipe tee class
    /// </summary>
    class PipeTee : BasicSegment
    {
        /// <summary>
        /// Returns true without inspecting anything, so every tee passes.
        /// </summary>
        public bool IsValidElement() => true;
    }
}
