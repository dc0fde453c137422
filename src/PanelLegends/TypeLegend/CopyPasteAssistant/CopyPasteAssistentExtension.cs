using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend.CopyPasteAssistant
{
    /// <summary>
    /// Copies view-specific elements (filters, text notes) from the view that owns them into another
    /// view, in place or moved by an offset in feet along X.
    /// </summary>
    public static class CopyPasteAssistentExtension
    {
        /// <summary>
        /// Returns the ids of the copies; nothing is copied when there is nothing to copy.
        /// </summary>
        public static ICollection<ElementId> Handle(Document document, List<ElementId> ids, int offset, View target)
        {
            var source = ids.Select(id => document.GetElement(id)).Where(e => e != null && e.OwnerViewId != ElementId.InvalidElementId).ToList();
            if (source.Count == 0)
                return new List<ElementId>();
            var sourceView = document.GetElement(source[0].OwnerViewId) as View;
            return ElementTransformUtils.CopyElements(sourceView, source.Select(e => e.Id).ToList(), target,
                Transform.CreateTranslation(new XYZ(offset, 0, 0)), new CopyPasteOptions());
        }
    }
}
