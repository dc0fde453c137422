using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace RevitTools.PanelRooms.RoomFinishes
{
    [LicenseProvider(typeof(RevitToolLicenseProvider))]
    public class GridQuadrant
    {
        Room Room;
        BoundarySegmentData BoundarySegment;
        XYZ VectorToRoom;
        List<XYZ> GridPoints;

        static GridQuadrant()
        {
            LicenseManager.Validate(typeof(GridQuadrant));
        }

        /// <summary>
        /// One quadrant is made per boundary segment.
        /// </summary>
        public GridQuadrant(Room room, BoundarySegment boundarySegment)
        {
            this.InitializeProperties(room, boundarySegment);
        }

        void InitializeProperties(Room room, BoundarySegment boundarySegment)
        {
            this.Room = room;
            this.BoundarySegment = new BoundarySegmentData(boundarySegment);
            this.InitializePoints(boundarySegment);
        }

        void InitializePoints(BoundarySegment boundarySegment)
        {
            // The room vector is computed once and kept if it is already set.
            if (VectorToRoom == null)
                this.VectorToRoom = BoundarySegment.GetNormalToRoom(Room);

            // Four requests: offset 0.5 along the room vector and along its reverse, each with and
            // without the extra value 2.
            var points1 = BoundarySegment.GetTessellation(0.5, VectorToRoom);
            var points2 = BoundarySegment.GetTessellation(0.5, -VectorToRoom);
            var points12 = BoundarySegment.GetTessellation(0.5, 2, VectorToRoom);
            var points22 = BoundarySegment.GetTessellation(0.5, 2, -VectorToRoom);

            // The list is rebuilt on each call, and the order of AddRange fixes the order of later
            // ray results.
            GridPoints = new List<XYZ>();
            GridPoints.AddRange(points1);
            GridPoints.AddRange(points2);
            GridPoints.AddRange(points12);
            GridPoints.AddRange(points22);
        }

        /// <summary>
        /// A ray is cast from every grid point against the room vector. Every hit is kept, so a
        /// face hit from several points appears several times. No hits gives an empty list.
        /// </summary>
        public List<ReferencePackage> GetIntersectedReferences(ReferenceIntersector intersector)
        {
            var result = new List<ReferencePackage>();
            foreach (XYZ point in GridPoints)
            {
                var list = intersector.Find(point, -VectorToRoom);
                foreach (var item in list)
                    result.Add(new ReferencePackage(item.GetReference()));
            }
            return result;
        }

        /// <summary>
        /// Same as above, but the caller chooses the ray direction.
        /// </summary>
        public List<ReferencePackage> GetIntersectedReferences(ReferenceIntersector intersector, XYZ vector)
        {
            var result = new List<ReferencePackage>();
            foreach (XYZ point in GridPoints)
            {
                var list = intersector.Find(point, vector);
                foreach (var item in list)
                    result.Add(new ReferencePackage(item.GetReference()));
            }
            return result;
        }
    }
}
