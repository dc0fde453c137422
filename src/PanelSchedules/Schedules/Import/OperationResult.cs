namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// None is 0, so an unset result reads as not validated.
    /// </summary>
    public enum OperationResult
    {
        None,
        Correct,
        Wrong
    }
}
