namespace RevitTools.Common
{
    /// <summary>
    /// Texts of the common message boxes. The first commit gives no wording for them, so each is its
    /// own name.
    /// </summary>
    public static class DialogText
    {
        public const string MessageBoxMissingConfirmation = nameof(MessageBoxMissingConfirmation);
        public const string MessageBoxMissingConfirmationTitle = nameof(MessageBoxMissingConfirmationTitle);
    }
}
