using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// What one step of the legend creation made: the new view's id and name, and the ids of the
    /// filter and text elements copied from the source legend with the ids of their copies.
    /// </summary>
    public class ViewCreationResult
    {
        public ElementId ID { get; set; }
        public string Name { get; set; }
        public List<ElementId> FilterIDs { get; set; }
        public List<ElementId> NewFilterIDs { get; set; }
        public Element Element { get; set; }
        public Element ScopeBox { get; set; }
    }
}
