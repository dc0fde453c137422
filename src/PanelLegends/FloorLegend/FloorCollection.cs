using System;
using System.Collections.Generic;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// Serializable holder for the per-floor-type records described by FloorInfo.
    /// </summary>
    [Serializable]
    public class FloorCollection
    {
        public List<FloorInfo> describedFloors = new List<FloorInfo>();
    }
}
