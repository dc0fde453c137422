using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using RevitTools.PanelDescription.StructureDescription;
using System;

namespace RevitTools.PanelDescription.StructureDescription
{
    public class ElementUpdater : IUpdater
    {
        private UpdaterId updaterID;

        public ElementUpdater(AddInId id)
        {
            // The updater is known to Revit by this fixed GUID plus the add-in id, so triggers
            // registered under it stay matched across sessions.
            this.updaterID = new UpdaterId(id, new Guid("23f7e073-f86d-4a14-82f6-e2aeff8ffd74"));
        }

        public void Execute(UpdaterData data)
        {
        }

        public string GetAdditionalInformation()
        {
            return "TestAdditionalInformation";
        }

        public ChangePriority GetChangePriority()
        {
            // Annotations places this updater in the priority group Revit runs for annotation
            // changes.
            return ChangePriority.Annotations;
        }

        public UpdaterId GetUpdaterId()
        {
            return this.updaterID;
        }

        public string GetUpdaterName()
        {
            return "ElementUpdater";
        }
    }
}
