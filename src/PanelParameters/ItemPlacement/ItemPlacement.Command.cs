using System;
using System.ComponentModel;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Ribbon;

namespace RevitTools.PanelParameters.ItemPlacement;

[LicenseProvider(typeof(LicenseProvider))]
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public partial class Command : CommandProxy, IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        Service.Start(commandData.Application);
        // The loop body runs once: every path either returns or reaches the break at the end.
        while (true)
        {
            switch (SelectMethod)
            {
                case SelectionType.Click:
                    if (!PickObjects()) return Result.Cancelled;
                    break;
                case SelectionType.Selection:
                    if (!Selection()) return Result.Cancelled;
                    break;
                default:
                    return Result.Cancelled;
            }

            // Placement 0 holds the elements to process; when it is empty the command cancels
            // before any transaction starts.
            if (Service.Memory.GetPlacementById(0).Count == 0)
                return Result.Cancelled;

            GetParametersFromElements();
            Transaction.Start("Set parameters");
            // With an updater already active it is only re-registered and RunProcess is skipped;
            // otherwise the updater is added only if the setting asks for it, and the values are
            // written now.
            if (Service.Memory.IsUpdaterActive)
            {
                Service.SetupUpdater();
            }
            else
            {
                if (Service.Memory.Settings.IsAutoupdaterEnabled)
                {
                    Service.SetupUpdater();
                }
                Service.RunProcess();
            }

            if (Transaction.GetStatus() != TransactionStatus.Started)
            {
                Transaction.RollBack();
                return Result.Cancelled;
            }

            Transaction.Commit();

            break;
        }

        return Result.Succeeded;
    }
}
