using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomHeight
{
    /// <summary>
    /// Static state shared by the room height tool; Start fills UIDocument, Document and Memory
    /// before anything else reads them.
    /// </summary>
    public class Service
    {
        public static UIDocument UIDocument;
        public static Document Document;
        public static View3DContainer View3D;
        public static MemoryCube Memory;
        // Held untyped, so the service loads without WPF; only the window's own code needs it.
        private static object form;
        public static RoomHeightForm Form { get => (RoomHeightForm)form; set => form = value; }

        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            Memory.RoomSources = InitializeRooms();
            RunProcess();
        }

        public static void RunProcess()
        {
            View3D = new View3DContainer(Document);
            // When no 3D view exists one is created; if that fails the form is not shown.
            if (View3D.Exist == false) if (InitializeView3D() == false) return;
            // The form and its view model are rebuilt on every run so they use the current
            // Memory; any form left from an earlier run is closed first.
            if (Form != null) Form.Close();
            Form = new RoomHeightForm(new VM_RoomHeight(Memory));
            Form.Show();
        }

        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIDocument = uiApplication.ActiveUIDocument;
            Document = uiApplication.ActiveUIDocument.Document;
            Memory = new MemoryCube();
            View3D = new View3DContainer(Document);
        }

        private static bool InitializeView3D()
        {

            View3D = new View3DContainer(Document);

            if (View3D.CreateNew() == false) return false;
            return true;
        }

        private static List<RoomContainerType> InitializeRooms()
        {
            return new List<RoomContainerType>
            {
                RoomContainerType.AllRoomsInDocument,
                RoomContainerType.AllRoomsInView,
                RoomContainerType.OnlySelectedRooms
            };
        }
    }
}
