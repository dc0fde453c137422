using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using System.Linq;

namespace RevitTools.PanelParameters.ItemPlacement
{
    /// <summary>
    /// Holds two candidate query points for an instance. Either one may be null.
    /// </summary>
    public class ElementLocation
    {
        FamilyInstance Instance;
        public XYZ GeometryLocation;
        public XYZ BoundaryLocation;

        public ElementLocation(Element instance)
        {
            InitializeProperties(instance);
        }

        void InitializeProperties(Element instance)
        {
            Instance = instance as FamilyInstance;
            GeometryLocation = GetGeometryLocation();
            BoundaryLocation = GetBoundaryLocation();
        }

        XYZ GetGeometryLocation()
        {
            Location location = Instance.Location;
            if (location is not LocationPoint locationPoint)
                return null;

            // Raised one internal unit (one foot) above the insertion point, so the room test
            // isn't made exactly at the insertion height.
            return locationPoint.Point.Add(new XYZ(0, 0, 1));
        }

        XYZ GetBoundaryLocation()
        {
            Options options = new()
            {
                ComputeReferences = true,
                IncludeNonVisibleObjects = false,
                DetailLevel = ViewDetailLevel.Fine
            };

            GeometryElement geometryElement = Instance.get_Geometry(options);

            // Only top-level solids that have faces are considered. Geometry nested inside a
            // GeometryInstance is not searched.
            GeometryObject geometryObject = geometryElement?.FirstOrDefault(geomObj => geomObj is Solid candidate && candidate.Faces.Size > 0);

            if (geometryObject is not Solid solid)
                return null;

            // Gives a point only when the first face is planar. Otherwise it returns null and
            // callers use GeometryLocation.
            PlanarFace planarFace = solid.Faces?.get_Item(0) as PlanarFace;

            return planarFace?.Origin;
        }

        /// <summary>
        /// Looks the room up in the given room's phase only.
        /// </summary>
        public Room GetRoom(Room room)
        {
            return Instance.Document.GetRoomAtPoint(BoundaryLocation ?? GeometryLocation, room?.Phase);
        }

        public Space GetSpace(Space space)
        {
            return Instance.Document.GetSpaceAtPoint(BoundaryLocation ?? GeometryLocation, space?.Phase);
        }
    }
}
