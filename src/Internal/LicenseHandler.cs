using Autodesk.Revit.UI;
using System;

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

        public LicenseHandler(Events events)
        {
            Events = events;
            Request = new Request();
        }

        public string GetName()
        {
            return "License Handle Events";
        }

        public void Execute(UIApplication uiApplication)
        {
        }

        public void AddEvent(Action action)
        {
        }

    }
}
