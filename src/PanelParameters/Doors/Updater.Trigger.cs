using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Doors
{
    public partial class Updater
    {
        /// <summary>
        /// Takes the trigger away and unregisters the updater, so it can be registered again.
        /// </summary>
        private void RemoveTrigger()
        {
            UpdaterRegistry.RemoveAllTriggers(UpdaterId);
            UpdaterRegistry.UnregisterUpdater(UpdaterId);
        }
    }
}
