using Autodesk.Revit.DB;
using System.CodeDom;
using System.Linq;

namespace RevitTools.PanelViews.QuickCropView
{
    public static class Extensions
    {
        public static SketchPlane CreateSketchPlane(this Document document)
        {
            // Depends on the active view having a GenLevel. It is called only for plan views.
            return SketchPlane.Create(document, document.ActiveView.GenLevel.Id);
        }
        public static ViewFamilyType GetViewFamilyType(this Document document)
        {
            return document
                .GetCol(typeof(ViewFamilyType))
                .OfType<ViewFamilyType>()
                .FirstOrDefault(vft => vft.ViewFamily == ViewFamily.ThreeDimensional);
        }
    }
}
