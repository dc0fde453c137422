using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;
using RevitTools.PanelDescription.ArrowInStairs;

namespace RevitTools.PanelAnnotations.ArrowInStairs
{
    public partial class Service
    {
        /// <summary>
        /// Draws the arrows in the selected stairs. With no stairs selected, the user picks them.
        /// </summary>
        public static void SelectedElements()
        {
            if (!RunAble() || !Valid()) return;
            var stairs = UIDocument.Selection.GetElementIds().Select(Document.GetElement).OfType<Stairs>().ToList();
            if (stairs.Count == 0)
                stairs = UIDocument.Selection.PickObjects(ObjectType.Element, new StairsFilter(), Localization.ToolTitle).Select(Document.GetElement).OfType<Stairs>().ToList();
            foreach (Stairs item in stairs)
                Generate(item);
        }

        /// <summary>
        /// Returns true in every case, so callers never see a refusal from this check.
        /// </summary>
        public static bool RunAble()
        {
            return true;
        }

        /// <summary>
        /// Returns true in every case, whatever state the fields are in.
        /// </summary>
        public static bool Valid()
        {
            return true;
        }
    }
}
