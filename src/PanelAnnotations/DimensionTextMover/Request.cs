using Autodesk.Revit.UI;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    /// <summary>
    /// transfer data between WPF window and IExternlEventHandler. 
    /// call raise to execute Execute method in IExternlEventHandler using Take.
    /// </summary>
    public class Request
    {
        /// <summary>
        /// Held as an int cast from RequestId, starting at None.
        /// </summary>
        int m_reguest = (int)RequestId.None;

        public RequestId Take()
        {

            RequestId request = RequestId.None;
            return request;
        }

        public void Make(RequestId request)
        {

        }
    }
}
