using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RevitTools.PanelRooms.CenterRooms
{
    /// <summary>
    /// All state is held in static fields, so it is shared between runs of the command.
    /// </summary>
    public class Service
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;

        /// <summary>
        /// The steps run in a fixed order: properties first, then room centres, then tags.
        /// </summary>
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            MoveRoomsCenter();
            MoveRoomsTagCenter();
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
        }

        private static void MoveRoomsCenter()
        {
        }

        private static void MoveRoomsTagCenter()
        {
        }

    }
}
