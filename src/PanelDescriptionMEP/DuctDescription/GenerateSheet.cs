using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Mechanical;
using System.Windows.Controls;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    internal partial class GenerateSheet
    {
        /// <summary>
        /// Revit context shared as static state across this partial class. Setters are private, so
        /// only GenerateSheet code can assign them.
        /// </summary>
        public static Autodesk.Revit.UI.UIApplication UIApplication { get; private set; }
        public static Autodesk.Revit.UI.UIDocument UIDocument { get; private set; }
        public static Autodesk.Revit.DB.Document Document { get; private set; }
        public static Autodesk.Revit.DB.View ActiveView { get; private set; }
    }
}
