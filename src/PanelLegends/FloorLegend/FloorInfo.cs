using System;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// One row of the floor-type grid. floorTypeID is the FloorType element id as an int.
    /// generatedElement is null when no legend element is recorded.
    /// </summary>
    [Serializable]
    public class FloorInfo
    {
        public int floorTypeID;
        public bool isGenerated;
        public int? generatedElement;

    }
}
