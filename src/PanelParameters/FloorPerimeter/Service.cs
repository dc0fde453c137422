using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitTools.PanelParameters.ElementLevel;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    public class Service
    {
        /// <summary>
        /// These static fields are shared by every run of the tool in the same process, so their
        /// values carry over from one run to the next until overwritten.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static FloorPerimeterForm Form;

        public static void Start(UIApplication uiApplication)
        {
        }

        public static void InitializeProperties(UIApplication uiApplication)
        {
        }

        public static void RunProcess()
        {
        }

        private static List<FloorContainer> InitializeFloors()
        {
            return null;
        }
    }
}
