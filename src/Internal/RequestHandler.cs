using Autodesk.Revit.UI;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace RevitTools.Internal
{
    [LicenseProvider(typeof(SDSLicenseProvider))]
    public class RequestHandler : IExternalEventHandler
    {
        public Request Request;
        private ActionCube Actions;
        public RequestHandler(ActionCube actions)
        {
            InitializeProperties(actions);
        }

        private void InitializeProperties(ActionCube actions)
        {
            Actions = actions;
        }

        public string GetName()
        {
            return "Northwind RevitTools RequestHandler";
        }

        /// <summary>
        /// Revit calls this on its own API thread when the external event is raised, so the actions
        /// may use the Revit API.
        /// </summary>
        public void Execute(UIApplication uiApplication)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                int caseValue = (int)Request.Take();
                // A value with no matching case does nothing.
                switch (caseValue)
                {
                    case (int)Request.NoOperation:
                        break;
                    case (int)Request.LicenseChanged:
                        // Each action must be assigned before its request arrives; a null delegate
                        // throws here.
                        Actions.LicenseChanged();
                        break;
                    case (int)Request.TimerTask:
                        Actions.TimerTick();
                        break;
                    case (int)Request.RefreshToken:
                        Actions.TokenChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
            }

            sw.Stop();
        }

        static RequestHandler()
        {
            LicenseManager.Validate(typeof(RequestHandler));
        }
    }

    [LicenseProvider(typeof(SDSLicenseProvider))]
    public class ActionCube
    {
        public Action TokenChanged;
        public Action LicenseChanged;
        public Action TimerTick;
        public ActionCube()
        {
        }

        /// <summary>
        /// Validation fails at first use of the type, not when an instance is created.
        /// </summary>
        static ActionCube()
        {
            LicenseManager.Validate(typeof(ActionCube));
        }
    }
}
