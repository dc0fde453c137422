using System.Collections.Generic;
using System.Linq;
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
      Service.Start(commandData.Application);
      Core.Singleton.Document = Service.Document;
      // The source legend: the form duplicates it, and the new schedule and sheet are built beside it.
      View view = Service.GetApropriateLegendView();
      if (view == null)
      {
        TaskDialog.Show(Localization.ApplicationTitle, Localization.ErrorLegendElementCheck);
        return Result.Cancelled;
      }
      // The categories of the project's types and the types themselves, by id, which the form
      // matches the profile's categories and subcategories against.
      List<ElementType> types = new FilteredElementCollector(Service.Document)
        .WhereElementIsElementType()
        .Cast<ElementType>()
        .Where(t => t.Category != null)
        .ToList();
      Dictionary<int, string> categories = types
        .GroupBy(t => t.Category.Id.IntegerValue)
        .ToDictionary(g => g.Key, g => g.First().Category.Name);
      Dictionary<int, string> subcategories = types.ToDictionary(t => t.Id.IntegerValue, t => t.Name);
      using (LegendCommandForm form = new LegendCommandForm(view, categories, subcategories, Localization.HelpUrl))
      {
        return form.ShowDialog() == System.Windows.Forms.DialogResult.OK ? Result.Succeeded : Result.Cancelled;
      }
    }
  }
}
