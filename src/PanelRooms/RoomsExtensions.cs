using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms
{
    /// <summary>
    /// Members the room tools call on Revit's classes that Revit's API does not have.
    /// </summary>
    public static class RoomsExtensions
    {
        public static List<T> GetElements<T>(this Document document) where T : Element
        {
            return new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// Zooms the open window of the view to fit its content.
        /// </summary>
        public static void ZoomToFit(this View view)
        {
            new UIDocument(view.Document).GetOpenUIViews().FirstOrDefault(v => v.ViewId == view.Id)?.ZoomToFit();
        }

        /// <summary>
        /// An instance's transform; any other element stands in model coordinates.
        /// </summary>
        public static Transform GetTransform(this Element element)
        {
            return (element as Instance)?.GetTransform() ?? Transform.Identity;
        }

        /// <summary>
        /// A slab's shape is edited along the vertical.
        /// </summary>
        public static XYZ GetVerticalProjectionDirectionOfSlabShapeEditing(this Floor floor)
        {
            return XYZ.BasisZ;
        }

        /// <summary>
        /// The direction the view looks in, whatever the direction it is asked about.
        /// </summary>
        public static XYZ GetViewDirection(this View view, XYZ direction)
        {
            return view.ViewDirection;
        }
    }
}
