/*
 * Toggles the dockable openings pane that is registered under dpidProstupy: each run of Execute
 * hides the pane if it is shown and shows it otherwise. The static fields hold the pane's form,
 * its id and an external-event handler pair shared across the application.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using RevitTools.Common;
using RevitTools.Helper;
using RevitTools.Helper.Events;
using Ixsato.Licence.Common;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.ClientServices.REST.Common;


using System.Windows.Forms;
using ComboBox = Autodesk.Windows.ComboBox;

namespace RevitTools.PanelDucts.Openings
{
    /// <summary>
    /// Manual regeneration and transaction modes leave opening transactions to the code; Execute
    /// changes no model data, so it opens none.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    internal class CommandOtvory : CommandProxy, IExternalCommand
    {
        public UIApplication uiApp; public UIDocument uiDoc; public Document document; public Autodesk.Revit.DB.View view;

        /// <summary>
        /// Null until a visibility state has been recorded, so three states are possible.
        /// </summary>
        public static bool? isWindowVisible = null;
        public static Prostupy_Form prostupyFormDockableWindow = null;
        /// <summary>
        /// Fixed id under which the pane is registered; GetDockablePane in Execute looks the pane
        /// up by it.
        /// </summary>
        public static DockablePaneId dpidProstupy = new DockablePaneId(new Guid("{FE9579B6-CE69-49B2-B3A1-E4CB58797E8C}"));

        /// <summary>
        /// Handler and ExternalEvent pair used to carry requests from the pane into a Revit API
        /// context.
        /// </summary>
        public static RequestHandler m_Handler;
        public static ExternalEvent m_ExEvent;

        public static SelectionChangedWatcher _selectionChangedWatcher;

        public Result Execute(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            uiApp = commandData.Application;
            // The pane must already be registered under dpidProstupy when the command runs.
            DockablePane dockablePane = uiApp.GetDockablePane(dpidProstupy);
            if (dockablePane.IsShown())
                dockablePane.Hide();
            else
                dockablePane.Show();
            return Result.Succeeded;
        }



        private void InitializeProperties()
        {
          
        }

        public static void Initialize()
        {
           
        }

        public static void RegisterDockWindow()
        {
           
        }



        public static void Application_ViewActivated(object sender, ViewActivatedEventArgs e)
        {
            
        }
        public static void Application_ViewActivated2(object sender, ViewActivatedEventArgs e)
        {
           
        }
        private void OnSelectionChanged(object sender, EventArgs e)
        {
          
        }

        public static void OnControlledApplicationDocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            
        }

        public static void RaiseEvent(RequestObject ro)
        {
           
        }

        public static void RegisterUpdater(UIControlledApplication uiApp)
        {
           
        }
    }
}
