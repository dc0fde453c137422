using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// Writes a work opening's area into its parent-area parameter.
    /// </summary>
    public class HoleTile
    {
        /// <summary>
        /// Runs inside the updater's transaction. A missing or read-only parameter, or one that
        /// already holds the area, is left as it is.
        /// </summary>
        public void TileArea(Parameter parameter, ElementId holeId, double area, Document document)
        {
            if (parameter == null || parameter.IsReadOnly || document.GetElement(holeId) == null)
            {
                return;
            }

            if (parameter.AsDouble() != area)
            {
                parameter.Set(area);
            }
        }
    }
}
