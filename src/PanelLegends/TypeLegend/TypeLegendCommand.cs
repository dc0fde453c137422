using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelLegends.TypeLegend
{
  /// <summary>
  /// Точка входа в плагин для создания Легенды ТЭП Панелей.
  /// </summary>
  [Transaction(TransactionMode.Manual),
  Regeneration(RegenerationOption.Manual)]
  public class TypeLegendCommand : CommandProxy, IExternalCommand
  {
    /// <param name="commandData">Данные о выполнении команды.</param>
    /// <param name="elements">Typically this argument is ignored by Revit.
    /// In the Form Features (macro) environment this argument is used
    /// to store input references.</param>
    /// <returns>Возвращает команду выполнения.</returns>
    public Result Execute(
      ExternalCommandData commandData,
      ref string message,
      ElementSet elements)
    {
      // Reports success to Revit without reading commandData, message or elements, so the command
      // changes nothing in the model.
      return Result.Succeeded;
    }
  }
}
