using Autodesk.Revit.DB;

namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    /// <summary>
    /// Pairs an ElementId with an XYZ position, pozice.
    /// </summary>
    public class Alreadytags
    {
        public Autodesk.Revit.DB.ElementId ID
        {
            get; // vrací hodnotu
            set; // nastaví hodnotu
        }
        public XYZ pozice { get; set; }
    }
}
