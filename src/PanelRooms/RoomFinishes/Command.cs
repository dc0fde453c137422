using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// In manual transaction mode the command opens and commits every transaction itself, as
/// View3DContainer does.
/// </summary>
[Transaction(TransactionMode.Manual),
 Regeneration(RegenerationOption.Manual)]
public class Command : CommandProxy, IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        Service.Start(commandData.Application);
        return Result.Succeeded;
    }
}
