using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomToFloor
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class RoomBoundary
    {
        private Room Room;
        private BoundarySegment BoundarySegment;
        private DataProvider DataProvider;

        /// <summary>
        /// Held through the InsertedObject base so that doors, windows and curtains share one
        /// GetBoundary call.
        /// </summary>
        private List<InsertedObject> BoundaryObjects;
        public CurveData BoundaryCurve;
        
        /// <summary>
        /// This is the length of the segment's curve, not a wall thickness. Revit returns it in
        /// internal units (feet), as it does the room's UnboundedHeight.
        /// </summary>
        private double Width => BoundarySegment.GetCurve().Length;
        private double Height => Room.UnboundedHeight;

        public RoomBoundary(BoundaryPackage boundaryPackage, DataProvider dataProvider)
        {
        }

        private void InitializeProperties(BoundaryPackage boundaryPackage, DataProvider dataProvider)
        {
        }

        private void GetInsertedObjects()
        {
        }

        private InsertedObject InitializeBoundaryObject(Element element)
        {
            return null;
        }

        private Outline GetOutline()
        {
            return null;
        }

        private List<ObjectBoundary> GetBoundries()
        {
            return null;
        }

        public List<CurveData> GetMergedBoundary()
        {
            return null;
        }
    }
}
