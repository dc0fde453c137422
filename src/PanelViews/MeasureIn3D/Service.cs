using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.IO;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using RevitTools;


namespace RevitTools.PanelViews.MeasureIn3D
{
    [LicenseProvider(typeof(Licencovanie))]
    public class Service
    {
        #region Field(s)

        /// <summary>
        /// This static state is shared by the dialog, the request handler and Measurement. Start
        /// sets it, and every run overwrites it.
        /// </summary>
        public static UIApplication UIApplication;
        public static UIDocument UIDocument;
        public static Document Document;
        public static RequestHandler RequestHandler;
        public static ExternalEvent ExternalEvent;
        public static MeasureForm Form;

        #endregion Field(s)

        #region Constructor(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        static Service()
        {
            LicenseManager.Validate(typeof(Service));
        }

        #endregion Constructor(s)

        #region Function(s)

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Start(UIApplication uiApplication)
        {
            InitializeProperties(uiApplication);
            InitializeForm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeProperties(UIApplication uiApplication)
        {
            UIApplication = uiApplication;
            UIDocument = UIApplication.ActiveUIDocument;
            Document = UIDocument.Document;
        }

        /// <summary>
        /// The handler and the external event must exist before the dialog opens, because its
        /// buttons raise the event. The dialog is modeless: Revit runs a raised external event
        /// only once the command has returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeForm()
        {
            RequestHandler = new RequestHandler();
            ExternalEvent = ExternalEvent.Create(RequestHandler);

            Form = new MeasureForm();
            Form.SetupForm();
            Form.Show();
        }

        /// <summary>
        /// This runs from the external event handler in Revit API context. The marker family is
        /// loaded for every request, including the edge request. If loading fails, no measurement
        /// runs and the dialog keeps its previous values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RunMainProcess(RequestId requestId)
        {
            FamilySymbol familySymbol = Utils.LoadFamily();

            if (familySymbol == null)
            {
                TaskDialog.Show("Slope Measurement", "Cannot load family");
                return;
            }

            Measurement.GetMeasurement(requestId, familySymbol);
        }

        #endregion Function(s)
    }
}
