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

        /// <summary>
        /// What ParameterData's setters report: the kind of outcome and its text.
        /// </summary>
        public ImportResultType ResultType;
        public string Result;
        #endregion
    }

    public enum ImportResultType
    {
        NoData,
        NotValid,
        NotAssignable,
        Exception
    }
}
