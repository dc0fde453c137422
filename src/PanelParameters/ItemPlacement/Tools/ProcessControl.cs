using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.ItemPlacement.Tools
{
    /// <summary>
    /// Writes the room and space texts into the instances of placement 0 at once, with the choices
    /// the dialog left in the memory.
    /// </summary>
    public class ProcessControl
    {
        public void Setup()
        {
            var updater = new ParameterUpdater(Service.UIApplication.ActiveAddInId, Service.Document)
            {
                UpdaterProperties = Service.Memory.UpdaterProperties
            };

            foreach (ElementId id in Service.Memory.GetPlacementById(0))
            {
                if (Service.Document.GetElement(id) is FamilyInstance instance && instance.Category != null)
                    updater.SetParameter(new ElementContainer(instance));
            }
        }
    }
}
