using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomToFloor
{
    /// <summary>
    /// Static state: every caller sees whatever the last Generate run set.
    /// </summary>
    class GenerateSheet
    {
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Autodesk.Revit.DB.Document Document;
        public static Autodesk.Revit.DB.View ActiveView;

        public static void Generate(UIApplication uiApplication)
        {
        }

        /// <summary>
        /// Order matters: each line reads the field set on the line before it.
        /// </summary>
        private static void InitializeProperties(UIApplication uiApplication)
        {
            // Utiliser cet UIDocument pour accéder à l'interface utilisateur
            UIApplication = uiApplication;
            // ActiveUIDocument is null when no document is open, and then the next line throws.
            UIDocument = uiApplication.ActiveUIDocument;
            Document = UIDocument.Document;
            // Captured once, so a later view switch is not seen until this runs again.
            ActiveView = Document.ActiveView;
        }

        public static void From()
        {
        }

        public static FloorType GetFloorType(string floorName, System.Collections.ObjectModel.ObservableCollection<FloorFamily> floorfamily)
        {
            return null;
        }

        public static List<Room> SelectRooms()
        {
            return null;
        }
        public static CurveArray FinallLines(Room room, bool getDoor)
        {
            return null;
        }

        public static void CreateFloor(FloorType floorType, CurveArray slabCurves,Level level,double offset)
        {
        }
        public static List<WallData> GetFamilyLines(Room room)
        {
            return null;
        }
        /// <summary>
        /// Passed by ref so the method may replace the array, not only add to it.
        /// </summary>
        public static void CreateLinesFromData(List<WallData> DataWall,ref CurveArray slabCurves)
        {
        }

        static List<int> GetWallsRoom(Room room)
        {
            return null;
        }

        static bool IsReverseGood(FamilyInstance fi, Line FinalWallLine,double WallWidth)
        {
            return true;
        }

        public static bool Nika(FamilyInstance fi, Wall wall, Line FinalWallLine)
        {
            return true;
        }

        public static Line GetTheLine(FamilyInstance Families, Line FinalLine, double WallWidth, bool reverse)
        {
            return null;
        }

        public static List<CurveLoop> GetCurves(CurveArray array)
        {
            return null;
        }
    }
}
