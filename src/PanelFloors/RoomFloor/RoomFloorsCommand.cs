using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Components;
using RevitTools.PanelFloors.RoomFloor;
using RevitTools.Common.Helpers;
using RevitTools.Helper;
using RevitTools.Helpers;
using RevitTools.Settings;


namespace RevitTools.PanelFloors.RoomFloor
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so any change to
    /// the model has to happen inside a transaction the command starts and commits itself.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class RoomFloorsCommand : CommandProxy, IExternalCommand
    {
        private List<int> TouchingElements;

        /// <summary>
        /// These are static, so every instance of the command shares them, and they keep the values
        /// from the previous run until they are assigned again.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            return Result.Succeeded;
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
        }

        /// <summary>
        /// Returns the parameter "RF_IsRoomFloor" attached to the room.
        /// </summary>
        public Parameter GetRoomParameter(Room room)
        {
            return null;
        }

        /// <summary>
        /// Create a new shared parameter in the Family Instance category
        /// </summary>
        private bool CreateParameter(Category category, string parameterName)
        {
            return true;
        }
        
        /// <summary>
        /// Get floors touching the Room
        /// </summary>
        public Dictionary<Element, List<ElementId>> FindRoomBoundingFloors(ref string message)
        {
            return null;
        }

        /// <summary>
        /// Find all floors joined with the initial floor
        /// </summary>
        public List<Floor> FindJoinedFloor(Floor fl)
        {
            return null;
        }

        /// <summary>
        /// Gets all rooms elements
        /// </summary>
        public List<Element> GetRoomsElements()
        {
            return null;
        }

        // Generate transform from floor.
        public Transform GenerateFloorTransform(Floor floor)
        {
            return null;
        }
        
        // Get the list of Floors touching a specified element
        public List<Floor> GetTouchingFloor(Document document, View view, Element pElem, XYZ origin)
        {
            return null;
        }

    }
}
