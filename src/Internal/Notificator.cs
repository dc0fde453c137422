using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.Internal
{
    public class Notificator
    {
        LicenseHandler LicenseHandler;
        ExternalEvent ExternalEvent;

        public Notificator(Events events)
        {
            InitializeProperties(events);
        }

        private void InitializeProperties(Events events)
        {
            LicenseHandler = new LicenseHandler(events);
            // ExternalEvent.Create needs a valid API context, so construct this during startup or
            // inside a command.
            ExternalEvent = ExternalEvent.Create(LicenseHandler);
        }

        public void MakeRequest(RequestId request)
        {
            // The request is stored before raising, so the handler finds it when the host later
            // calls Execute.
            LicenseHandler.Request.Make(request);
            ExternalEvent.Raise();
        }

        public void AddEvent(Action action)
        {
            LicenseHandler.AddEvent(action);
        }
    }
}
