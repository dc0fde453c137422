using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using RevitTools.Common;

using System;


namespace RevitTools.PanelSchedules.Schedules.Import
{
    [Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
    public class Command : CommandProxy, IExternalCommand
    {
        #region Methods
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            using (Unit unit = new Unit(commandData))
            {
                try
                {
                    // Any exception from the whole import is passed to Die.Because.
                    var importManager = new ImportManager(unit.Document);
                    importManager.Import();
                }
                catch (Exception exception)
                {
                    Die.Because(exception.ToString());
                }
                finally
                {
                    // Runs after success or an exception.
                    unit.Finish();
                }
            }

            // Succeeded, so that Revit keeps what the unit committed.
            return Result.Succeeded;
        }
        #endregion
    }
}
