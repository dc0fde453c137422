namespace RevitTools.PanelSchedules.Schedules.Import
{
    public class ImportResultItem
    {
        #region Fields
        /// <summary>
        /// False with a null Message means nothing to report; such items are filtered out.
        /// </summary>
        public bool OperationResult;
        public string Message;
        #endregion
    }
}
