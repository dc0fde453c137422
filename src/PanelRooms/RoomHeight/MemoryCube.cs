using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomHeight
{
    /// <summary>
    /// Where the rooms come from, for the window's rooms-source choice.
    /// </summary>
    public enum RoomContainerType
    {
        AllRoomsInDocument,
        AllRoomsInView,
        OnlySelectedRooms
    }

    /// <summary>
    /// A choice the window shows as one of a row of options, such as a separator.
    /// </summary>
    public class WrapPanelItem
    {
        public string Name { get; set; }

        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// What the room height window chose: the rooms source, the parameter the heights go into,
    /// the separator between several heights, and whether ceilings are passed through.
    /// </summary>
    public class MemoryCube
    {
        public RoomContainerType Rooms { get; set; } = RoomContainerType.AllRoomsInDocument;

        public List<RoomContainerType> RoomSources { get; set; }

        public ObservableCollection<Definition> Parameters { get; set; }

        public Definition SelectedParameter { get; set; }

        public bool IgnoreCeilings { get; set; }

        public List<WrapPanelItem> Separators { get; set; } = new List<WrapPanelItem>
        {
            new WrapPanelItem { Name = "; ", IsSelected = true },
            new WrapPanelItem { Name = ", " },
            new WrapPanelItem { Name = " / " }
        };

        /// <summary>
        /// The chosen parameter when it is one of those offered, else null.
        /// </summary>
        public Definition GetParameter(ObservableCollection<Definition> parameters)
        {
            return parameters != null && parameters.Contains(SelectedParameter) ? SelectedParameter : null;
        }
    }
}
