using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.CenterRooms
{
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class Command : RevitTools.Common.CommandProxy, IExternalCommand
{
        /// <summary>
        /// Hands off to Service.Start and always reports success, so Revit never sees a failure or
        /// cancel here.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Service.Start(commandData.Application);
            return Result.Succeeded;
        }
    }
}
