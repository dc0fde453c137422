using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// Dynamic model updater. Its id is the add-in id plus this class's GUID, so every instance built
/// for one add-in shares one registry entry.
/// </summary>
[LicenseProvider(typeof(AddinLicenseProvider))]
public class ParameterUpdater : IUpdater
{
    UpdaterId UpdaterId;
    public Document Document;

    public UpdaterProperties UpdaterProperties;

    public List<ElementId> ElementsToWatch;

    public bool IsActive;

    static ParameterUpdater()
    {
        LicenseManager.Validate(typeof(ParameterUpdater));
    }

    public ParameterUpdater(AddInId guid, Document document)
    {
        Document = document;
        UpdaterId = new UpdaterId(guid, GetType().GUID);
    }

    /// <summary>
    /// Only modified ids are read; added and deleted elements are not handled here.
    /// </summary>
    public void Execute(UpdaterData data)
    {
        if (!IsActive)
            return;
        UpdateElements(data.GetModifiedElementIds());
    }

    public string GetAdditionalInformation()
    {
        return "ParameterUpdater watches elements for modifications, addition, or deletion.";
    }

    public ChangePriority GetChangePriority()
    {
        return ChangePriority.FreeStandingComponents;
    }

    public UpdaterId GetUpdaterId()
    {
        return UpdaterId;
    }

    public string GetUpdaterName()
    {
        return "ParameterUpdater";
    }

    /// <summary>
    ///     Enables the updater to be called or triggered.
    /// </summary>
    public void EnableUpdater()
    {
        IsActive = true;
    }

    /// <summary>
    ///     Disables the updater.
    /// </summary>
    public void DisableUpdater()
    {
        IsActive = false;
    }
    /// <summary>
    ///     Registers the updater.
    /// </summary>
    void RegisterUpdater()
    {
        // Registering an id that is already registered throws, hence the check.
        if (UpdaterRegistry.IsUpdaterRegistered(UpdaterId))
            return;
        UpdaterRegistry.RegisterUpdater(this);
    }
    /// <summary>
    ///     Unregisters the updater.
    /// </summary>
    public void UnregisterUpdater()
    {
        if (UpdaterRegistry.IsUpdaterRegistered(UpdaterId))
            UpdaterRegistry.UnregisterUpdater(UpdaterId);
    }

    void RemoveElements(ICollection<ElementId> idElements)
    {
        if (idElements == null || idElements.Count == 0)
            return;

    }

    /// <summary>
    ///     Here the Updater reacts to elements being modified.
    /// </summary>
    void UpdateElements(ICollection<ElementId> idElements)
    {
        // Select is lazy: GetElement runs each time SetCoordinates enumerates the sequence.
        IEnumerable<Element> elements = idElements.Select(x => Document.GetElement(x));

        // Falls back to the standard global parameter names, and to global values, when none were
        // supplied; otherwise it keeps what the dialog chose.
        if (UpdaterProperties.GlobalParameters is null)
        {
            UpdaterProperties.GlobalParameters = new Dictionary<Coordinate, string>() {
                { Coordinate.X, ParameterNames.GlobalXCoordinate },
                { Coordinate.Y, ParameterNames.GlobalYCoordinate },
                { Coordinate.Z, ParameterNames.GlobalZCoordinate },
            };

            UpdaterProperties.DefaultPoint = DefaultPoint.Global;
        }

        Document.SetCoordinates(elements, UpdaterProperties.DefaultPoint, UpdaterProperties.GlobalParameters, UpdaterProperties.LocalParameters);
    }

    /// <summary>
    /// A new filter is built from Dataset.Categories on each call.
    /// </summary>
    ElementMulticategoryFilter GetElementsCategoryFilter()
    {
        return new ElementMulticategoryFilter(Dataset.Categories);
    }

    public void AddElements(ICollection<ElementId> idElements)
    {
    }
    /// <summary>
    ///     Here the Updater registers the categories that it reacts to.
    /// </summary>
    public void AddTrigger(List<ElementId> elementsToWatch)
    {
        // Unregistering first drops the triggers of an earlier run, so re-registering starts with
        // only the trigger below. The trigger is per category, not per id in elementsToWatch: any
        // geometry change on a supported element fires Execute.
        UnregisterUpdater();

        RegisterUpdater();

        // modified Elements get detected by changes of their geometry
        UpdaterRegistry.AddTrigger(UpdaterId, GetElementsCategoryFilter(), Element.GetChangeTypeGeometry());

        EnableUpdater();
    }

    public void RefreshTrigger()
    {
    }

    public static ParameterUpdater GetDocumentUpdater(Document document)
    {
        ParameterUpdater updater = null;
        return updater;
    }

    public static void UpdaterControl()
    {
    }
}
