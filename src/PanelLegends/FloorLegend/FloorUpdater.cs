using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.FloorLegend
{
    /// <summary>
    /// Annotation-priority updater. FloorLegendCommand.RegisterUpdater registers it for one
    /// document.
    /// </summary>
    public class FloorUpdater : IUpdater
    {
        private UpdaterId updaterID;
        public FloorUpdater(AddInId id)
        {
        }

        public void Execute(UpdaterData data)
        {

            Document document = data.GetDocument();
        }

        public string GetAdditionalInformation()
        {
            // Reads the static FloorLegendCommand.ActiveView. In this code that field is set only
            // by InitializeProperties, so it is null until the command has run.
            return $"Floor Legend Updater for {FloorLegendCommand.ActiveView.Name}!\n\t- Legend Text Changed!";
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Annotations;
        }

        public UpdaterId GetUpdaterId()
        {
            return updaterID;
        }

        public string GetUpdaterName()
        {
            return "Floor Legend Updater";
        }
    }
}
