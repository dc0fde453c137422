using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Windows.Forms;
using System.ComponentModel;
using Ixsato.Licence.UI.WPF;

namespace RevitTools.PanelDucts.DuctAnnotation
{
    [LicenseProvider(typeof(Ixsato.Licence.UI.WPF.ClientLicenceProvider))]
    public class RequestHandler : IExternalEventHandler
    {
        static RequestHandler()
        {
            LicenseManager.Validate(typeof(RequestHandler));
        }

        // A public property to access the current request value
        private Request request = new Request();
        public Request Request
        {
            get { return request; }
        }
        
        public string GetName()
        {
            return "Posouvac DI";
        }
        
        /// <summary>
        /// Runs in Revit's API context when the external event is raised. The text source is read
        /// before the request is taken, so it is read even when the request is None.
        /// </summary>
        public void Execute(UIApplication uiapplication)
        {                      
            Translator[] file = GridTextHandler.GetTextFromExcel();

            switch (request.Take())
            {
                    
                case RequestId.RunMainProcess:
                    AnnotationHandler.MoveAnnotationHandler(file);
                    break;

                default:
                    break;
            }
        }
    }
}
