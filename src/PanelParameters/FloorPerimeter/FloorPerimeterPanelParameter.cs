using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    /// <summary>
    /// The parameter of the panel the floor perimeter is written into; the command looks up its binding.
    /// </summary>
    public class FloorPerimeterPanelParameter
    {
        public static FloorPerimeterPanelParameter Instance { get; } = new();

        public Definition FloorPerimeter { get; set; }
    }
}
