using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ItemPlacement
{
    public partial class ParameterUpdater
    {
        protected ParameterUpdater(AddInId addInId, Guid guid, List<ElementId> elementsToWatch, MemoryCube memory)
        {
            _uid = new UpdaterId(addInId, guid);
            Document = Service.Document;
            UpdaterProperties = memory.UpdaterProperties;
            ElementsToWatch = elementsToWatch;
        }

        /// <summary>
        /// Writes the room text into the room parameter and the space text into the space parameter,
        /// as far as the building property asks for them.
        /// </summary>
        public void SetParameter(ElementContainer container)
        {
            BuildingProperty building = UpdaterProperties.BuildingProperty;
            if (building == BuildingProperty.Room || building == BuildingProperty.Both)
                Utils.SetTextToParameter(container.Instance, UpdaterProperties.RoomParameterName,
                    container.GetInstanceTextValue(UpdaterProperties.RoomTextProperty, BuildingProperty.Room));
            if (building == BuildingProperty.Space || building == BuildingProperty.Both)
                Utils.SetTextToParameter(container.Instance, UpdaterProperties.SpaceParameterName,
                    container.GetInstanceTextValue(UpdaterProperties.RoomTextProperty, BuildingProperty.Space));
        }

        protected void UpdateElements(IEnumerable<ElementId> ids)
        {
            foreach (ElementId id in ids)
            {
                if (Document.GetElement(id) is FamilyInstance instance && instance.Category != null)
                    SetParameter(new ElementContainer(instance));
            }
        }
    }

    /// <summary>
    /// Rewrites the texts of the watched instances that were moved or changed.
    /// </summary>
    public class InstanceUpdater : ParameterUpdater, IUpdater
    {
        public InstanceUpdater(AddInId addInId, List<ElementId> elementsToWatch, MemoryCube memory)
            : base(addInId, new Guid("3F0B2E64-6C1D-4E57-9D0A-1B7C5E2A8F31"), elementsToWatch, memory)
        {
        }

        public new void Execute(UpdaterData data)
        {
            UpdateElements(data.GetModifiedElementIds().Where(ElementsToWatch.Contains));
        }
    }

    /// <summary>
    /// A changed wall may change the rooms and spaces: rewrites the texts of every watched instance.
    /// </summary>
    public class WallUpdater : ParameterUpdater, IUpdater
    {
        public WallUpdater(AddInId addInId, List<ElementId> elementsToWatch, MemoryCube memory)
            : base(addInId, new Guid("9C4D7A15-2E8B-4F60-A3D1-6B5E0F9C2D47"), elementsToWatch, memory)
        {
        }

        public new void Execute(UpdaterData data)
        {
            UpdateElements(ElementsToWatch);
        }
    }
}
