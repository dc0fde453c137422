using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomArea
{
    /// <summary>
    /// A room's area net of its chosen openings, kept in the room's extensible storage.
    /// </summary>
    public static class RoomArea
    {
        /// <summary>
        /// The room's area less the area of the stored opening region when the region's centre, at
        /// the given elevation, lies in the room; the result is stored on the room. Runs inside a
        /// transaction (the updater's or the caller's). Without its model curve the stored area is
        /// left as it is.
        /// </summary>
        public static double FoundRoomArea(ModelCurve modelCurve, IList<XYZ> region, double elevation, Document document, Room room)
        {
            if (modelCurve == null)
            {
                return RoomDataHandler.ReadRoomArea(room);
            }

            double area = room.Area;
            if (region != null && region.Count >= 4)
            {
                XYZ centre = (region[0] + region[2]) * 0.5;
                if (room.IsPointInRoom(new XYZ(centre.X, centre.Y, elevation)))
                {
                    area -= PlanArea(region.Take(4).ToList());
                }
            }

            RoomDataHandler.StoreAreaInRoom(area, room);
            return area;
        }

        /// <summary>
        /// Stores the chosen openings on the room and calculates its area. The schema holds one
        /// region of four corners, so several openings are stored as one rectangle as wide as the
        /// rectangle around them and as large as their areas together (the area the room loses);
        /// a model curve along the region's first edge marks it, and its id is stored too.
        /// </summary>
        public static double StoreOpenings(Room room, List<FoundHole> openings)
        {
            Document document = room.Document;
            List<XYZ> corners = openings.SelectMany(o => new[] { o.Point1, o.Point2, o.Point3, o.Point4 }).ToList();
            double z = corners.Min(p => p.Z);
            double top = corners.Min(p => p.Y) + openings.Sum(o => o.Area) / (corners.Max(p => p.X) - corners.Min(p => p.X));
            List<XYZ> region = new List<XYZ>
            {
                new XYZ(corners.Min(p => p.X), corners.Min(p => p.Y), z),
                new XYZ(corners.Max(p => p.X), corners.Min(p => p.Y), z),
                new XYZ(corners.Max(p => p.X), top, z),
                new XYZ(corners.Min(p => p.X), top, z)
            };
            double elevation = (document.GetElement(room.LevelId) as Level)?.Elevation ?? z;

            using (Transaction transaction = new Transaction(document, Localization.PlochaMistnosti))
            {
                transaction.Start();
                ModelCurve modelCurve = document.Create.NewModelCurve(Line.CreateBound(region[0], region[1]), SketchPlane.Create(document, room.LevelId));
                RoomDataHandler.StoreDataInRoom(region, room);
                RoomDataHandler.StoreDataInModelCurve(modelCurve.Id, room);
                double area = FoundRoomArea(modelCurve, region, elevation, document, room);
                transaction.Commit();
                return area;
            }
        }

        /// <summary>
        /// The area of a polygon in plan (shoelace formula).
        /// </summary>
        private static double PlanArea(IList<XYZ> points)
        {
            double sum = 0.0;
            for (int i = 0; i < points.Count; i++)
            {
                XYZ a = points[i];
                XYZ b = points[(i + 1) % points.Count];
                sum += a.X * b.Y - b.X * a.Y;
            }

            return Math.Abs(sum) / 2.0;
        }
    }
}
