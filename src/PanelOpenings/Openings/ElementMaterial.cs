using System;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// A material of the element an opening cuts (ProstupDetail.Materials).
    /// </summary>
    [Serializable]
    public class ElementMaterial
    {
        public string Material { get; set; }
    }
}
