/*
 * Entry point of the external command. Revit calls Execute, which hands the command data to the
 * CommandProxy base. Run, the override of that base, builds the view model for the active document
 * and shows its dialog modally.
 */
using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

using RevitTools.Common;

namespace RevitTools.PanelDimensions.DimensionTextMover;

[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public class Command : CommandProxy, IExternalCommand
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        return this.Execute(commandData);
    }

    /// <summary>
    /// Opens the dialog on the active document.
    /// </summary>
    protected override void Run()
    {
        // The view model builds the form and links itself to it, so SetupForm has to come before
        // ShowDialog, or the bindings would have no data context.
        var viewModel = new VM_DimensionTextMover(this.UIDocument);
        viewModel.Form.SetupForm();
        viewModel.Form.ShowDialog();
    }
}
