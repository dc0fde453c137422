using System;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// One row of the floor-type grid. floorTypeID is the FloorType element id as an int.
    /// generatedElement is null when no legend element is recorded; material is the legend's mode.
    /// </summary>
    [Serializable]
    public class FloorInfo
    {
        public int floorTypeID { get; set; }
        public string name { get; set; }
        public bool isGenerated { get; set; }
        public int? generatedElement { get; set; }
        public string material { get; set; }

    }
}
