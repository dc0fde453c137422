using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using RevitTools.Common;
using Visibility = System.Windows.Visibility;
using System.ComponentModel;

namespace RevitTools.PanelOpenings.Openings
{
    [LicenseProvider(typeof(Licensing.AppLicenseProvider))]
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public partial class CommandOtvory : CommandProxy, IExternalCommand
    {
        #region Variables

        public static bool? isWindowVisible;
        public static Prostupy_Form prostupyFormDockableWindow = null;
        public static DockablePaneId dpidProstupy;
        public UIApplication uiApp;
        public UIDocument uiDoc;
        public Document document;
        public View view;
        public static RequestHandler m_Handler;
        public static ExternalEvent m_ExEvent;
        public static SelectionChangedWatcher _selectionChangedWatcher;
        #endregion Variables

        /// <summary>
        /// Runs once per AppDomain, before the first use of any static member. A license failure
        /// here makes the whole command type unusable.
        /// </summary>
        static CommandOtvory()
        {
            LicenseManager.Validate(typeof(CommandOtvory));
            isWindowVisible = null;
            prostupyFormDockableWindow = null;
            // The pane is identified by this fixed Guid, so changing it makes Revit treat it as a
            // different dockable pane.
            dpidProstupy = new DockablePaneId(new Guid("ECE6C55A-0127-44AF-A55B-F80BF20F09D0"));
        }

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            ExternalCommandData = commandData;
            InitializeProperties();
            Initialize();

            // The page is created and registered at start-up (RegisterDockWindow); the first run
            // gives it the document and watches the selection. Each run toggles the pane.
            if (isWindowVisible == null)
            {
                prostupyFormDockableWindow.UIDocument = uiDoc;
                prostupyFormDockableWindow.init();
                _selectionChangedWatcher.SelectionChanged += OnSelectionChanged;
                uiApp.handleApplicationIdling();
            }
            DockablePane dockablePane = uiApp.GetDockablePane(dpidProstupy);
            if (dockablePane.IsShown())
                dockablePane.Hide();
            else
                dockablePane.Show();
            isWindowVisible = dockablePane.IsShown();
            return Result.Succeeded;
        }

        /// <summary>
        /// Requires an open document, because ActiveUIDocument is null when none is active.
        /// </summary>
        private void InitializeProperties()
        {
            uiApp = ExternalCommandData.Application;
            uiDoc = ExternalCommandData.Application.ActiveUIDocument;
            document = ExternalCommandData.Application.ActiveUIDocument.Document;
            view = document.ActiveView;
        }

        /// <summary>
        /// Safe to call repeatedly, since each object is created only when it is still null. The
        /// handler and its ExternalEvent are created together, so m_ExEvent is set whenever
        /// m_Handler is.
        /// </summary>
        public static void Initialize()
        {
            if (m_Handler == null)
            {
                m_Handler = new RequestHandler();
                m_ExEvent = ExternalEvent.Create(m_Handler);
            }

            if (_selectionChangedWatcher == null)
            {
                _selectionChangedWatcher = new SelectionChangedWatcher();
            }
        }


        /// <summary>
        /// Revit takes dockable panes at start-up only: the page is created here, once, and kept.
        /// </summary>
        public static void RegisterDockWindow(UIControlledApplication uiApp)
        {
            prostupyFormDockableWindow = new Prostupy_Form();
            prostupyFormDockableWindow.MinWidth = 300;
            prostupyFormDockableWindow.MinHeight = 300;
            prostupyFormDockableWindow.Height = 800;
            prostupyFormDockableWindow.Width = 400;
            uiApp.RegisterDockablePane(dpidProstupy, Localization.Prostupy_Button, prostupyFormDockableWindow);
        }

        #region on Event


        public static void Application_ViewActivated(object sender, ViewActivatedEventArgs e)
        {


        }
        public static void Application_ViewActivated2(object sender, ViewActivatedEventArgs e)
        {


        }

        /// <summary>
        /// Reads the uiApp, document and view fields, so Execute must have run on this instance
        /// first.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            ICollection<ElementId> elementIds = uiApp.ActiveUIDocument.Selection.GetElementIds();
            if (elementIds.Count > 0)
                prostupyFormDockableWindow.selectChange(elementIds.ToList());

        }
        public static void OnControlledApplicationDocumentClosing(object sender, DocumentClosingEventArgs e)
        {
        }

        #endregion on Event

        /// <summary>
        /// Does nothing before Initialize has run or when ro is null. The request is handed to the
        /// handler before Raise, because Raise only schedules the handler and Revit calls it later
        /// in its own API context.
        /// </summary>
        public static void RaiseEvent(RequestObject ro)
        {
            if (m_Handler != null && ro != null)
            {
                m_Handler.Make(ro);
                m_ExEvent.Raise();
            }
        }
        #region Updaters
        /// <summary>
        /// GeometryUpdater keeps the openings' data in step when an opening, its MEP curve or its
        /// host changes or is deleted.
        /// </summary>
        public static void RegisterUpdater(Autodesk.Revit.UI.UIControlledApplication uiApp)
        {
            GeometryUpdater updater = new GeometryUpdater(uiApp.ActiveAddInId);
            UpdaterRegistry.RegisterUpdater(updater);
            ElementFilter filter = new LogicalOrFilter(new List<ElementFilter>()
            {
                new ElementClassFilter(typeof(FamilyInstance)), new ElementClassFilter(typeof(MEPCurve)), new ElementClassFilter(typeof(HostObject))
            });
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), filter, Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), filter, Element.GetChangeTypeElementDeletion());
        }
        #endregion
    }
}
