using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using RevitTools.Ribbon;

namespace RevitTools.PanelParameters.ItemPlacement;

public partial class Command
{
    private Transaction transaction;

    /// <summary>
    /// One transaction, made on first use, serves the whole command.
    /// </summary>
    private Transaction Transaction => transaction ??= new Transaction(Service.Document);

    /// <summary>
    /// Elements already selected are taken as they are; otherwise the user picks them.
    /// </summary>
    private SelectionType SelectMethod => Service.UIDocument.Selection.GetElementIds().Count > 0
        ? SelectionType.Selection
        : SelectionType.Click;

    private bool PickObjects()
    {
        try
        {
            return Place(Service.Memory.SelectFromView());
        }
        catch (Autodesk.Revit.Exceptions.OperationCanceledException)
        {
            return false;
        }
    }

    private bool Selection()
    {
        return Place(Service.UIDocument.Selection.GetElementIds().ToList());
    }

    private static bool Place(List<ElementId> elements)
    {
        // The placements hold only the latest set, added as a single entry.
        Service.Memory.Placements.Clear();
        Service.Memory.Placements.Add(elements);
        Service.Memory.SelectedCount = elements.Count;
        // An empty set counts as nothing to place.
        return elements.Count > 0;
    }

    /// <summary>
    /// Asks in the dialog which texts go into which parameters and keeps the answer in the memory;
    /// closing the dialog cancels the command.
    /// </summary>
    private void GetParametersFromElements()
    {
        Service.Form = new MainWindowForm();
        Service.Form.SetupForm();
        // Both false and null from the dialog count as closing it.
        if (Service.Form.ShowDialog() != true)
            throw new Autodesk.Revit.Exceptions.OperationCanceledException(Localization.ToolTitle);

        VM_MainWindow viewModel = Service.Form.VM_MainWindow;
        // Elements picked in the dialog replace the earlier set only when there are some;
        // otherwise the earlier set stays.
        if (viewModel.SelectedElements?.Count > 0)
            Place(viewModel.SelectedElements);
        Service.Memory.Settings.IsRoomDetectionEnabled = viewModel.IsRoomDetectionEnabled;
        Service.Memory.Settings.IsSpaceDetectionEnabled = viewModel.IsSpaceDetectionEnabled;
        Service.Memory.Settings.IsAutoupdaterEnabled = viewModel.IsAutoupdaterEnabled;
        Service.Memory.UpdaterProperties = new UpdaterProperties
        {
            BuildingProperty = viewModel.GetPropertyToCheck(),
            RoomTextProperty = viewModel.GetRoomPropertyToUpdate(),
            RoomParameterName = viewModel.GetRoomParameterName(),
            SpaceParameterName = viewModel.GetSpaceParameterName()
        };
    }
}
