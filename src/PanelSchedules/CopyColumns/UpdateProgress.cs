namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// A progress step of the copy window.
    /// </summary>
    public delegate void UpdateProgress();
}
