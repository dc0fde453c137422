/*
 * Carries one request from a caller to the handler. Request stores a single RequestObject: Make
 * replaces it, and Take returns it without clearing it, so repeated Take calls see the same object
 * until Make runs again.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelOpenings.Openings
{
    public class Request
    {
        private RequestObject m_request = new RequestObject();

        public RequestObject Take()
        {
            return m_request;
        }

        public void Make(RequestObject request)
        {
            m_request = request;
        }
    }

    /// <summary>
    /// Holds everything one run needs: a single action or a list of actions, the opening detail, a
    /// free-form data payload and the progress controls.
    /// </summary>
    public class RequestObject
    {
        private ProstupDetail _pd = new ProstupDetail();
        private ActionID _actionID;
        private List<ActionID> _aID = new List<ActionID>();
        private object _data;
        /// <summary>
        /// The caller's progress controls; the handler does not need them.
        /// </summary>
        private ProgressBar _progressBar;
        private Label _progressLabel;

        public ProstupDetail pd { get => _pd; set => _pd = value; }
        public ActionID ActionID { get => _actionID; set => _actionID = value; }
        public List<ActionID> ActionIDs { get => _aID; set => _aID = value; }
        public object data { get => _data; set => _data = value; }
        public ProgressBar progressBar { get => _progressBar; set => _progressBar = value; }
        public Label progressLabel { get => _progressLabel; set => _progressLabel = value; }
    }
}
