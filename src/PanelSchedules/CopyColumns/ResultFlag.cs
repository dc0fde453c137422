namespace RevitTools.PanelSchedules.CopyColumns
{
    /// <summary>
    /// Pairs a validation outcome with its message.
    /// </summary>
    public class ResultFlag
    {
        public bool Validate;
        public string Message;

        public ResultFlag(bool validate, string message)
        {
            Validate = validate;
            Message = message;
        }
    }
}
