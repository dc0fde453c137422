using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelFloors.RoomToFloor
{
    /// <summary>
    /// The computing of the room-to-floor job: rooms back from row ids, the rows of the floors to
    /// lay, room profiles and the floors themselves.
    /// </summary>
    public static class Func
    {
        /// <summary>
        /// The least height a floor is lifted above its room's base, besides the row's offset.
        /// </summary>
        public static double HeightMin = 0.0;

        public static Room GetRoomBack(int id, Document document)
        {
            return document.GetElement(new ElementId(id)) as Room;
        }

        /// <summary>
        /// A row's floor type, given as "FamilyName\Name" (the dialog's rows and the rows
        /// GetFloorRoom1 gives) or as its id.
        /// </summary>
        public static FloorType GetFloorType(Document document, string floorType)
        {
            return new FilteredElementCollector(document).OfClass(typeof(FloorType)).Cast<FloorType>()
                .FirstOrDefault(a => a.FamilyName + "\\" + a.Name == floorType || a.Id.ToString() == floorType);
        }

        /// <summary>
        /// On the first pass, the row that lays a floor of the type under the room, the type given
        /// as "FamilyName\Name" as in the dialog's rows; a room that is not closed is listed in the
        /// errors and gives null. Later passes find nothing more to lay.
        /// </summary>
        public static List<ListOfAll> GetFloorRoom1(Document document, Room room, bool withCeiling, FloorType floorType, bool withDoors, ref List<string> errors, List<FamilyInstances> floors, int pass)
        {
            if (pass > 1)
            {
                return new List<ListOfAll>();
            }

            if (!room.isClosed())
            {
                errors.Add("CHYBA_P " + room.Id.ToString());
                return null;
            }

            return new List<ListOfAll>
            {
                new ListOfAll
                {
                    ID = room.Id.IntegerValue,
                    Name = room.Name,
                    Level = document.GetElement(room.LevelId) as Level,
                    LevelName = document.GetElement(room.LevelId)?.Name,
                    FloorType = floorType.FamilyName + "\\" + floorType.Name,
                    Offset = 0
                }
            };
        }

        /// <summary>
        /// The room's boundary loops, the outer one first, as the profile of its floor.
        /// </summary>
        public static List<CurveLoop> GetBoundarySegment1(Room room)
        {
            return room.GetBoundarySegments(new SpatialElementBoundaryOptions())
                .Select(loop => CurveLoop.Create(loop.Select(segment => segment.GetCurve()).ToList())).ToList();
        }

        /// <summary>
        /// A floor of the type on the profile, on the view's level with its top at the elevation;
        /// its comment names it and its mark is its room's id.
        /// </summary>
        public static Floor CreateFloors(List<CurveLoop> profile, FloorType floorType, bool onLevel, double elevation, Document document, View view, string name, string roomId)
        {
            Level level = view.GenLevel;
            Floor floor = Floor.Create(document, profile, floorType.Id, level.Id);
            floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).Set(elevation - level.Elevation);
            floor.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).Set(name);
            floor.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set(roomId);
            return floor;
        }

        public static double MetersToFeets(double meters)
        {
            return UnitUtils.ConvertToInternalUnits(meters, UnitTypeId.Meters);
        }
    }
}
