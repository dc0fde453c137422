using Autodesk.Revit.DB;
using RevitTools.Licence;

namespace RevitTools.PanelParameters.Doors
{
    public static class GeometryUtils
    {
        /// <summary>
        /// Shows a message and then draws the arc as a circle in the given document.
        /// </summary>
        public static void CreateCircle(Arc arc, Document document)
        {
            470.ToMessage();
            document.ToCircle(arc);
        }

        /// <summary>
        /// Draws the line in the given document.
        /// </summary>
        public static void CreateLine(this Line line, Document document)
        {
            document.ToLine(line);
        }
    }
}
