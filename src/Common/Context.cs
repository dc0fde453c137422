using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools
{
    /// <summary>
    /// The Revit application the running command works in, for helpers that are not handed it.
    /// </summary>
    public static class Context
    {
        public static UIApplication UIApplication { get; set; }

        public static UIDocument ActiveUIDocument => UIApplication?.ActiveUIDocument;

        public static Document ActiveDocument => ActiveUIDocument?.Document;

        public static View ActiveView => ActiveDocument?.ActiveView;
    }
}
