namespace RevitTools.PanelProject.BulkUpgrade
{
    /// <summary>
    /// RFA is 0 and the default; Unknown is last, not the default.
    /// </summary>
    public enum Extension
    {
        RFA,
        RVT,
        RTE,
        BackupFile,
        Unknown
    }
}
