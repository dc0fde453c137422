using Autodesk.Revit.DB;
using RevitTools.PanelRooms.RoomFinishes;

namespace RevitTools.PanelRooms
{
    /// <summary>
    /// Names the rooms panel's commands share: the finishes command's path, which keys its stored
    /// settings, and the entry of the parameter box that starts a pick in the model.
    /// </summary>
    public static class PanelRoomsEnums
    {
        public const string CommandPath = "RevitTools.PanelRooms.RoomFinishes.Command";

        /// <summary>
        /// The invalid element id, which no parameter has, marks the select entry.
        /// </summary>
        public const int ParameterSelectItemName = -1;

        /// <summary>
        /// A new entry on each read, named as the window's select button.
        /// </summary>
        public static Item ParameterSelectItem => new Item() { Name = "Select from view", ParameterName = ParameterSelectItemName, Type = StorageType.None };
    }

    /// <summary>
    /// The kinds of finish a room takes from the elements bounding it.
    /// </summary>
    public enum FinishFloorType
    {
        Wall,
        Floor,
        Ceiling
    }
}
