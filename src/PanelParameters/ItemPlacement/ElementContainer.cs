using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// Wraps a placed element with its location and category for room and space lookups. The
    /// element must be a FamilyInstance, because every lookup reads Instance.Document.
    /// </summary>
    public class ElementContainer
    {
        public FamilyInstance Instance;
        ElementLocation Location;
        BuiltInCategory Category;

        public ElementContainer(Element element)
        {
            InitializeProperties(element);
        }

        void InitializeProperties(Element element)
        {
            Instance = element as FamilyInstance;
            Location = new ElementLocation(element);
            // Throws if the element has no category, so the caller must pass an element that has
            // one.
            Category = (BuiltInCategory)element.Category.Id.IntegerValue;
        }

        Room FindRoom()
        {
            return new FilteredElementCollector(Instance.Document)
                .OfCategory(BuiltInCategory.OST_Rooms)
                .WherePasses(new RoomFilter())
                .ToElements()
                .OfType<Room>()
                .ToList()
                .FirstOrDefault(room => Instance.get_Room(room.Phase)?.Id.Equals(room.Id) == true);
        }

        string GetInstanceRoomText(BuiltInParameter builtInParameter)
        {
            // Prefers the first planar face origin over the lifted insertion point, and falls back
            // only when no face point was found.
            XYZ point = Location.BoundaryLocation ?? Location.GeometryLocation;
            // Regenerates before the point query so the lookup sees the model's current state,
            // including the just-placed element.
            Instance.Document.Regenerate();
            Room currentRoom = Instance.Document.GetRoomAtPoint(point);

            string roomNameValue = null;
            if (currentRoom != null)
            {
                roomNameValue = currentRoom.GetParameterValue(builtInParameter);
            }

            // Stays null when no room contains the point.
            return roomNameValue;
        }

        string GetInstanceSpaceText(BuiltInParameter builtInParameter)
        {
            XYZ point = Location.BoundaryLocation ?? Location.GeometryLocation;
            Instance.Document.Regenerate();
            Space currentSpace = Instance.Document.GetSpaceAtPoint(point);

            string roomNameValue = null;
            if (currentSpace != null)
            {
                roomNameValue = currentSpace.GetParameterValue(builtInParameter);
            }

            return roomNameValue;
        }

        string GetInstanceRoomTextBoth()
        {
            // A null lookup concatenates as empty text. For example, room "Office" numbered "101"
            // with no space gives "Office 101,  ".
            string roomNameValue1 = GetInstanceRoomText(BuiltInParameter.ROOM_NAME) + " " + GetInstanceRoomText(BuiltInParameter.ROOM_NUMBER);
            string roomNameValue2 = GetInstanceSpaceText(BuiltInParameter.ROOM_NAME) + " " + GetInstanceSpaceText(BuiltInParameter.ROOM_NUMBER);

            List<string> roomNamesAndNumbers = new()
            {
                roomNameValue1,
                roomNameValue2
            };

            return string.Join(", ", roomNamesAndNumbers);
        }

        /// <summary>
        /// Reads BUILDING_NAME from both the room and the space and joins them with ", ". A missing
        /// one becomes empty text.
        /// </summary>
        string GetInstanceSpaceTextBoth()
        {
            string roomNameValue1 = GetInstanceRoomText(BuiltInParameter.BUILDING_NAME);
            string roomNameValue2 = GetInstanceSpaceText(BuiltInParameter.BUILDING_NAME);

            List<string> roomNamesAndNumbers = new()
            {
                roomNameValue1,
                roomNameValue2
            };

            return string.Join(", ", roomNamesAndNumbers);
        }

        /// <summary>
        /// LinkedBuildings reads rooms, RevitBuildings reads spaces, and Both puts the room and
        /// space values side by side. With RevitBuildings, the Both text uses the combined
        /// room-and-space result. Any other enum value returns null.
        /// </summary>
        public string GetInstanceTextValue(RoomTextProperty textProperty, BuildingProperty buildingProperty)
        {
            string text = null;

            switch (buildingProperty)
            {
                case BuildingProperty.Room:
                    switch (textProperty)
                    {
                        case RoomTextProperty.Name:
                            text = GetInstanceRoomText(BuiltInParameter.ROOM_NAME);
                            break;
                        case RoomTextProperty.Number:
                            text = GetInstanceRoomText(BuiltInParameter.ROOM_NUMBER);
                            break;
                        case RoomTextProperty.Both:
                            text = GetInstanceRoomTextBoth();
                            break;
                    }
                    break;
                case BuildingProperty.Space:
                    switch (textProperty)
                    {
                        case RoomTextProperty.Name:
                            text = GetInstanceSpaceText(BuiltInParameter.ROOM_NAME);
                            break;
                        case RoomTextProperty.Number:
                            text = GetInstanceSpaceText(BuiltInParameter.ROOM_NUMBER);
                            break;
                        case RoomTextProperty.Both:
                            text = GetInstanceRoomTextBoth();
                            break;
                    }
                    break;
                case BuildingProperty.Both:
                    switch (textProperty)
                    {
                        case RoomTextProperty.Name:
                            text = GetInstanceRoomText(BuiltInParameter.ROOM_NAME) + " " + GetInstanceSpaceText(BuiltInParameter.ROOM_NAME);
                            break;
                        case RoomTextProperty.Number:
                            text = GetInstanceRoomText(BuiltInParameter.ROOM_NUMBER) + " " + GetInstanceSpaceText(BuiltInParameter.ROOM_NUMBER);
                            break;
                        case RoomTextProperty.Both:
                            text = GetInstanceRoomTextBoth() + " " + GetInstanceSpaceTextBoth();
                            break;
                    }
                    break;
            }
            return text;
        }

        public Room Room => Location.GetRoom(null);
        public Space Space => Location.GetSpace(null);

        public bool IsInGroup()
        {
            // An IntegerValue of -1 is InvalidElementId, meaning the instance belongs to no group.
            return Instance.GroupId.IntegerValue != -1;
        }
    }
}
