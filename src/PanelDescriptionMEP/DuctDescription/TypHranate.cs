using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelDescriptionMEP.DuctDescription
{
    /// <summary>
    /// Combo item for rectangular ducts: Name is displayed and Type is the SelectedValue.
    /// </summary>
    public class TypHranate
    {
        public ElementId Type { get; set; }
        public string Name { get; set; }
    }
}
