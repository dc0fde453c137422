using System;
using System.Linq;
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
            this.updaterID = new UpdaterId(id, new Guid("3C1F7E52-8A4D-4B9E-9D6A-51E0F2B7C914"));
        }

        /// <summary>
        /// Writes the label of each changed floor type again into every legend note that the
        /// document's stored data records for it, in the mode that note was drawn in.
        /// </summary>
        public void Execute(UpdaterData data)
        {

            Document document = data.GetDocument();
            FloorCollection floors = new FloorDataHandler(document).Read() ?? new FloorCollection();
            foreach (ElementId id in data.GetModifiedElementIds())
            {
                foreach (FloorInfo info in floors.describedFloors.Where(f => f.floorTypeID == id.IntegerValue && f.generatedElement != null))
                {
                    if (document.GetElement(new ElementId(info.generatedElement.Value)) is TextNote note)
                    {
                        note.Text = new FloorLegendCommand().GetFloorText(document.GetElement(id), info.material);
                    }
                }
            }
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
