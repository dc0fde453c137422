namespace RevitTools.PanelSchedules.Schedules.Import
{
    /// <summary>
    /// Success is 0, so an unset result reads as Success, not NotValidated.
    /// </summary>
    public enum OperationResult
    {
        Success,
        ToCheck,
        Failed,
        NotValidated
    }
}
