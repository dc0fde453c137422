namespace RevitTools.PanelLegends.TypeLegend
{
    /// <summary>
    /// Where the add-in keeps its settings in the user's registry.
    /// </summary>
    public class SaveAndSetPath
    {
        private readonly string addInName;

        public SaveAndSetPath(string addInName)
        {
            this.addInName = addInName;
        }

        public string GetSubkey() => @"Software\" + addInName;
    }
}
