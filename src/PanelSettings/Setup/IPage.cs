namespace RevitTools.PanelSettings.Setup
{
    /// <summary>
    /// Only Save is declared; a page offers no other member through this interface.
    /// </summary>
    public interface IPage
    {
        void Save();
    }
}
