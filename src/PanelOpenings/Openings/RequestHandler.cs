using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace RevitTools.PanelOpenings.Openings
{
    /// <summary>
    /// Runs the openings pane's requests in Revit's API context: CommandOtvory.RaiseEvent hands the
    /// request over (Make) and raises the event, and Revit then calls Execute.
    /// </summary>
    public class RequestHandler : IExternalEventHandler
    {
        private Request m_request = new Request();

        public Request Request
        {
            get { return m_request; }
        }

        public String GetName()
        {
            return Prostup.TransactionName;
        }

        public void Make(RequestObject ro)
        {
            m_request.Make(ro);
        }

        /// <summary>
        /// An empty ActionIDs list means only ActionID runs. A list of details in data is acted on
        /// as a whole, else the detail pd (or all openings, for the actions on all).
        /// </summary>
        public void Execute(UIApplication uiapp)
        {
            RequestObject ro = m_request.Take();
            List<ActionID> actionIDs = ro.ActionIDs.Count == 0 ? new List<ActionID>() { ro.ActionID } : ro.ActionIDs;
            try
            {
                Prostup.Execute(uiapp.ActiveUIDocument, actionIDs, ro.pd, ro.data as List<ProstupDetail>);
            }
            catch (Exception e)
            {
                TaskDialog.Show(GetName(), e.Message);
            }
            CommandOtvory.prostupyFormDockableWindow?.UpdateListbox();
        }
    }
}
