namespace RevitTools.PanelLegends.Properties
{
    /// <summary>
    /// The Legends panel's images: the legend creator's window icon, a blank placeholder embedded in
    /// the icon folder.
    /// </summary>
    public static class Resources
    {
        public static System.Drawing.Icon Icon_LegendCreator =>
            System.Drawing.Icon.FromHandle(RevitTools.Properties.Resources.GetIcon("Icon_LegendCreator").GetHicon());
    }
}
