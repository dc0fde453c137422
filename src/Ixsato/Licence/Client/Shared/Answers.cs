namespace Ixsato.Licence.Client.Shared
{
    using Licence = Ixsato.Licence.Database.Models.Licence;

    /// <summary>
    /// Each answer enum starts with Success at 0, so a value left at its default reads as success.
    /// </summary>
    public enum ConnectionAnswer
    {
        Success,
        Unnecessary,
        Unauthorized,
        ServerNotFound,
        Error
    }

    public enum DisconnectionAnswer
    {
        Success,
        Unnecessary
    }

    public enum CreateAccountAnswer
    {
        Success,
        Error
    }

    public enum UpdateAccessibleLicenceTypesAnswer
    {
        Success,
        Progress,
        Unauthorized,
        ServerNotFound,
        Error
    }

    public enum UpdateLicenceAswer
    {
        Success,
        NoLicence,
        MachineLicenceNotAttributed,
        Unauthorized,
        ServerNotFound,
        Error
    }

    public enum BorrowShareLicenceAswer
    {
        Success,
        Unauthorized,
        ServerNotFound,
        Error
    }

    public enum ReleaseBorrowShareLicenceAswer
    {
        Success,
        Unauthorized,
        ServerNotFound,
        Error
    }

    public enum Answer
    {
        Success,
        Error
    }

    /// <summary>
    /// An unset Answer reads as Success, and AnswerMessage stays null until set.
    /// </summary>
    public class RequestResult
    {
        public Answer Answer { get; set; }
        public string AnswerMessage { get; set; }
    }

    /// <summary>The answer to loading a licence file, with the licence it held.</summary>
    public class LoadLicenceFileAnswer : RequestResult
    {
        public Licence License { get; set; }
    }
}
