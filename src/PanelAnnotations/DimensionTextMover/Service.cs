/*
 * Opens the dimension text mover tool and routes its requests. Start logs the call, stores the
 * UIApplication, creates the RequestHandler and its ExternalEvent, and then shows the window.
 * RunMainProcess later takes the pending request from RequestHandler and passes it to Utils. State
 * is kept in static fields, so Start must run before RunMainProcess or ShowWindow.
 */
namespace RevitTools.PanelAnnotations.DimensionTextMover
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Interop;

    public class Service
    {
        #region Properties
        #region Public
        /// <summary>
        /// Set by Start before ShowWindow runs, because ShowWindow reads MainWindowHandle from it
        /// to parent the form.
        /// </summary>
        public static Autodesk.Revit.UI.UIApplication UIApplication;
        public static Autodesk.Revit.UI.UIDocument UIDocument;
        public static Autodesk.Revit.DB.Document Document;
        /// <summary>
        /// Replaced on each ShowWindow call; earlier windows are no longer referenced here.
        /// </summary>
        public static MainForm Form;
        /// <summary>
        /// Created in InitializeVariables. RunMainProcess reads its Request, so calling
        /// RunMainProcess before Start throws a NullReferenceException, which RunMainProcess
        /// swallows.
        /// </summary>
        public static RequestHandler RequestHandler;
        public static Autodesk.Revit.UI.ExternalEvent ExternalEvent;
        public static Common.ProgressBarForm ProgressBarForm;
        public static List<Autodesk.Revit.DB.Dimension> SelectedDimensions;
        public static List<DimensionContainer> SelectedDimensionContainers;

        #endregion
        #endregion
        #region Constructors
        #endregion
        #region Methods
        public static void Start(Autodesk.Revit.UI.UIApplication uiApp)
        {
            try
            {                
                var db = Program.Database.DbManager; 
                // Records the qualified call name, which resolves to "Service.Start".
                Common.LogUserInfo.Collect(typeof(Service).Name + "." + MethodBase.GetCurrentMethod().Name);

                UIApplication = uiApp;

                InitializeVariables();
               
                ShowWindow();
            }
            catch (Exception e)
            {
                // The bare throw rethrows the original exception with its stack trace after the
                // message is logged.
                Common.LogUserInfo.AddMessageToList("Unable to finish tasks", true);
                throw;
            }
        }

        private static void InitializeVariables()
        {
            RequestHandler = new RequestHandler();
            // Pairs the handler with an ExternalEvent, so the handler's work can be raised later
            // from the modeless window.
            ExternalEvent = Autodesk.Revit.UI.ExternalEvent.Create(RequestHandler);
        }

        public static void ShowWindow()
        {
            {
                Common.LogUserInfo.AddMessageToList("Show UI", true);
                Form = new MainForm();

                // The data context is set before the dimension lookup, so the lookup runs with the
                // view model already attached.
                var task = new System.Threading.Tasks.Task(() =>
                {
                    Form.DataContext = new VM_DimensionTextMover();
                    Form.FindAllDimenisonsifNoneAreSelectedBeforeLaunching();
                    WindowInteropHelper helper = new WindowInteropHelper(Form);
                    // Parenting to Revit's main window keeps the form above Revit and lets it
                    // minimize with Revit.
                    helper.Owner = UIApplication.MainWindowHandle;
                    Form.Show();
                });                
                // The task runs on the calling thread, which blocks until the window has been
                // shown.
                task.RunSynchronously();
            }
        }
        public static void RunMainProcess()
        {

            try
            {
                // Handles the pending request once; any exception, including one from Take,
                // is swallowed.
                var request = RequestHandler.Request.Take();
                // Request ids other than these two are taken from the handler and dropped without
                // any action.
                if (request == RequestId.UserSelection)
                    Utils.SetSelectedDimensionContainers();
                else if (request == RequestId.ResetTextPosition)
                    Utils.ResetTextPosition();
                  
            }
            catch
            {
                // ignored
            }
        }
        public static bool CheckCollision(List<Autodesk.Revit.DB.DetailCurve> witnessLines, List<Autodesk.Revit.DB.DetailCurve> textDetailCurves)
        {            
            return true;
        }                
        public static void MoveTextsInLine()
        {
        }
        
        #endregion
    }
}
