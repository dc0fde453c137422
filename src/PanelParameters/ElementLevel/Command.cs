using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using RevitTools.Common;

namespace RevitTools.PanelParameters.ElementLevel
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        private static bool eventsSubscribed;
        private static ExternalCommandData lastCommandData;

        /// <summary>
        /// The ribbon tab and panel are built only when CreateRibbonTab returns true. Event
        /// subscriptions are made once per session, either way.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // Add the SetParameterLevel to the automation tab, panel Parameters.
            RibbonTabFactory tab = new RibbonTabFactory();
            if (tab.CreateRibbonTab())
            {
                PanelFactory panel = new PanelFactory();
                panel.CreatePanel();
            }

            lastCommandData = commandData;
            if (eventsSubscribed)
            {
                return Result.Succeeded;
            }
            eventsSubscribed = true;

            // Suscribe the application and documents events:

            // Event of click in the button to add the script
            RibbonUtils.GetGetSetParameterButton().Click += delegate
            {
                // The click handler uses the most recent command's commandData.
                UpdaterWrapper.GetUpdater().Execute(lastCommandData);
            };

            // Opening and closing a Document: Update/Disable the ParameterUpdater
            commandData.Application.DocumentOpened += UpdaterWrapper.GetUpdater().DocumentOpenEvent;
            // Closing a document removes that document's updater.
            commandData.Application.DocumentClosing += UpdaterWrapper.GetUpdater().DocumentClosingEvent;

            // Opening/creating a Family: Disable the ParameterUpdater
            commandData.Application.ViewActivated += UpdaterWrapper.GetUpdater().ViewActivatedEvent;

            return Result.Succeeded;
        }
    }
}
