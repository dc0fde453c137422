using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using RevitTools.Common;

using static RevitTools.PanelParameters.Coordinates.ActiveContext;
namespace RevitTools.PanelParameters.Coordinates;

/// <summary>
/// Manual mode: Revit opens no transaction for this command, so model changes must start their own.
/// </summary>
[Transaction(TransactionMode.Manual)]
[LicenseProvider(typeof(AddinLicenseProvider))]
public class Command : CommandProxy, IExternalCommand
{
    static UIApplication Application => ActiveContext.Application;

    static Command()
    {
        LicenseManager.Validate(typeof(Command));
    }

    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        ActiveContext.Application = commandData.Application;
        // Selection
        IList<Reference> pickedRefs = ActiveUIDocument.Selection.PickObjects(ObjectType.Element);
        if (pickedRefs == null)
            return Result.Cancelled;
        // An empty pick offers to use every non-type element of the supported categories instead.
        if (pickedRefs.Count == 0)
        {
            if (MessageBox.Show("Es wurden keine Elemente ausgewählt.\r\nSollen alle Elemente des aktuellen Dokuments gewählt werden?", "Es wurden keine Elemente ausgewählt.", MessageBoxButton.YesNoCancel) != MessageBoxResult.Yes)
                return Result.Cancelled;
            var collector = new FilteredElementCollector(ActiveDocument);
            collector.WherePasses(Filters.CategoryFilter).WhereElementIsNotElementType();

            pickedRefs = new List<Reference>();
            foreach (var element in collector.ToElements())
            {
                // A reference to the whole element; later code only reads its ElementId.
                Reference reference = new Reference(element); // Create reference for element
                pickedRefs.Add(reference); // Add to pickedRefs list
            }
        }

        // Only a message; execution continues.
        if (!pickedRefs.Any(x => x != null))
            MessageBox.Show($"Es wurden keine gültigen Bauteile gewählt.\rGültige Bauteile = {string.Join(", ", Dataset.Categories.Select(x => x.ToString()).ToList())}.", "Bitte zutreffenden Abstandsparameter wählen.");

        // A single element outside Dataset.Categories cancels the whole command before anything is
        // written.
        foreach (var element in pickedRefs.Where(x => x != null).Select(x => x.ElementId).Select(x => ActiveDocument.GetElement(x)))
        {
            BuiltInCategory category = element.GetElementCategory();
            if (!Dataset.Categories.Contains(category))
            {
                MessageBox.Show($"Ausgewählte Kategorien {string.Join(" | ", Dataset.Categories.Select(x => x.ToString()).Distinct().ToList())}.", "Bitte Kategorien wählen!");
                return Result.Cancelled;
            }
        }

        // SetupForm creates the view model, so it must run before VM_Coordinates is read below.
        var dialog = new CoordinatesForm();
        dialog.SetupForm();
        if (!pickedRefs.Any())
            dialog.btnSelectFromView.IsEnabled = false;

        // Only the Bestätigen button and a pick from the view set true; the picked elements then
        // replace the ones picked before.
        bool? emptyReference = dialog.ShowDialog();
        if (dialog.SelectedElements != null)
            pickedRefs = dialog.SelectedElements.Select(id => new Reference(ActiveDocument.GetElement(id))).ToList();

        UpdaterProperties updaterProperties = new UpdaterProperties();
        updaterProperties.DefaultPoint = dialog.VM_Coordinates.DefaultPoint;
        updaterProperties.GlobalParameters = dialog.VM_Coordinates.GlobalParameters;
        updaterProperties.LocalParameters = dialog.VM_Coordinates.LocalParameters;

        // Without confirmation (Abbrechen or closing the window) nothing is written.
        if (emptyReference != true)
        {
            MessageBox.Show(DialogText.MessageBoxMissingConfirmation, DialogText.MessageBoxMissingConfirmationTitle, MessageBoxButton.OK);
            return Result.Cancelled;
        }
        if (emptyReference == true)
            MessageBox.Show($@"{updaterProperties.DefaultPoint}{Environment.NewLine}{Environment.NewLine}Globale Koordinaten-Zuweisung{Environment.NewLine}{string.Join(Environment.NewLine, updaterProperties.GlobalParameters.Select(item => $"{item.Key}: {item.Value}"))}{Environment.NewLine}{Environment.NewLine}Lokale Koordinaten-Zuweisung{Environment.NewLine}{string.Join(Environment.NewLine, updaterProperties.LocalParameters.Select(item => $"{item.Key}: {item.Value}"))}", "Bitte kontrollieren:");

        var selectedElements = pickedRefs.Where(x => x != null).Select(x => x.ElementId).Select(e => ActiveDocument.GetElement(e)).ToList();
        // Establish the updater
        ParameterUpdater updater = new ParameterUpdater(Application.ActiveAddInId, ActiveDocument);
        updater.UpdaterProperties = updaterProperties;
        // Stored for reference; the trigger itself works by category.
        updater.ElementsToWatch = pickedRefs.Where(x => x != null).Select(x => x.ElementId).ToList();
        updater.Document = ActiveDocument;
        updater.AddTrigger(updater.ElementsToWatch);

        // Initial write for the picked elements; later geometry changes are handled by the
        // updater.
        updater.Document.SetCoordinates(selectedElements, updaterProperties.DefaultPoint, updaterProperties.GlobalParameters, updaterProperties.LocalParameters);
        return Result.Succeeded;
    }
}
