using System.Collections.Generic;

namespace RevitTools.Internal.Data
{
    /// <summary>
    /// Which panels each ribbon tab holds.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// The panels of the tab, in Dataset's order. Revit's Add-Ins tab gets none of its own.
        /// </summary>
        public static List<PanelData> GetSettings(Tab tab)
        {
            if (tab == Tab.AddIns || tab == Tab.AllPanels) return new List<PanelData>();
            return Dataset.GetTabPanels(tab);
        }
    }
}
