namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Name and All are set independently, and nothing here makes one override the other.
    /// </summary>
    public class MEPSystemFilter
    {
        private string _name;
        private bool _all;

        public string Name { get => _name; set => _name = value; }
        public bool All { get => _all; set => _all = value; }
    }
}
