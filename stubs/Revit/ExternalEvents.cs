// Stand-in for Revit's API (external events), written from this project's calls.
namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    /// <summary>Raise runs the handler's Execute at once, as Revit does when it is next idle.</summary>
    public partial class ExternalEvent
    {
        readonly IExternalEventHandler handler;
        ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        /// <summary>Stand-in only: the application handed to the handlers.</summary>
        public static UIApplication Application { get; set; } = new UIApplication();

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            handler.Execute(Application);
            return ExternalEventRequest.Accepted;
        }
    }
}
