using Autodesk.Revit.UI;

namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    public class RequestHandler : IExternalEventHandler
    {
        /// <summary>
        /// One Request per handler, shared with the window through the read-only property.
        /// </summary>
        Request request = new Request();

        public Request Request
        {
            get { return request; }
        }

        public string GetName()
        {

            return null;
        }

        public void Execute(UIApplication uiapplication)
        {

        }
    }
}
