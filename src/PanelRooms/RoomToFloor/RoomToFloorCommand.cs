using System.Runtime.CompilerServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelRooms.RoomToFloor
{
  [Transaction(TransactionMode.Manual)]
  [Regeneration(RegenerationOption.Manual)]
  public class RoomToFloorCommand : CommandProxy, IExternalCommand
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      UIApplication uiApplication = commandData.Application;
      // The form gets the UIApplication by ref and does the work itself. The command reports
      // Succeeded whatever the dialog returns.
      RoomToFloorForm settings = new RoomToFloorForm(ref uiApplication)
      {
        Width = 480,
        Height = 510
      };
      settings.ShowDialog();
      return Autodesk.Revit.UI.Result.Succeeded;
    }
  }
}
