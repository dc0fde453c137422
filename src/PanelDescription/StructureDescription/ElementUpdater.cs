using Autodesk.Revit.DB;
using RevitTools.PanelDescription.StructureDescription;
using System;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// A changed element gets its label anew, at the label's stored point and in its view; the
        /// label of a deleted element goes with it.
        /// </summary>
        public void Execute(UpdaterData data)
        {
            Document document = data.GetDocument();
            List<Group> groups = new FilteredElementCollector(document).OfClass(typeof(Group)).Cast<Group>().ToList();
            foreach (ElementId id in data.GetModifiedElementIds())
            {
                Element element = document.GetElement(id);
                foreach (Group group in groups.Where(g => SpineGenerator.GetDescribedElementId(g) == id).ToList())
                {
                    XYZ origin = group.GetEntity(SpineGenerator.GetSchema()).Get<XYZ>("Origin", UnitTypeId.Feet);
                    View view = document.GetElement(group.OwnerViewId) as View ?? document.ActiveView;
                    new SpineGenerator(origin, element, document, view, groups, group);
                }
            }
            foreach (ElementId id in data.GetDeletedElementIds())
            {
                foreach (Group group in groups.Where(g => SpineGenerator.GetDescribedElementId(g) == id))
                    document.Delete(group.Id);
            }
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
