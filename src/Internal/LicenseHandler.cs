using Autodesk.Revit.UI;
using System;
using System.Collections.Concurrent;

namespace RevitTools.Internal
{
    /// <summary>
    /// The host calls Execute in API context after the paired external event is raised. Request
    /// carries the pending work.
    /// </summary>
    public class LicenseHandler : IExternalEventHandler
    {
        Events Events;
        public Request Request;
        readonly ConcurrentQueue<Action> Actions = new ConcurrentQueue<Action>();

        public LicenseHandler(Events events)
        {
            Events = events;
            Request = new Request();
        }

        public string GetName()
        {
            return "License Handle Events";
        }

        /// <summary>
        /// Runs the actions queued since the last call, then fires the event the request names.
        /// </summary>
        public void Execute(UIApplication uiApplication)
        {
            while (Actions.TryDequeue(out var action))
                action();

            switch (Request.Take())
            {
                case RequestId.AccountChanged:
                    Events.AccountChanged?.Invoke();
                    break;
                case RequestId.LicenseChanged:
                    Events.LicenseChanged?.Invoke();
                    break;
            }
        }

        public void AddEvent(Action action)
        {
            Actions.Enqueue(action);
        }

    }
}
