using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    /// <summary>
    /// Holds one picked item: its Reference and Element, points, tag orientation and Typ.
    /// </summary>
    public class SelectedELE
    {
        public Reference Ref { get; set; }
        public Element Ele { get; set; }
        public bool DuctFitting { get; set; }
        public List<XYZ> PointsList { get; set; }
        public Autodesk.Revit.DB.TagOrientation Orientation { get; set; }
        public Typ Typ { get; set; }
    }
}
