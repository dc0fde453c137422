using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FilteredElementCollector = Autodesk.Revit.DB.FilteredElementCollector;

namespace RevitTools.PanelLegends.TypeLegend
{
  /// <summary>
  /// Вспомогательный класс, содержащий методы и свойства,
  /// дающие доступ к элементам проекта.
  /// </summary>
  public class Service
  {
    /// <summary>
    /// Shared static state. It holds whatever the last call to Start set, and stays null until
    /// Start runs.
    /// </summary>
    public static UIApplication UIApplication;
    public static UIDocument UIDocument;
    public static Document Document;

    /// <summary>
    /// Инициализирует свойства сервиса
    /// </summary>
    /// <param name="uiApplication">Текущеее приложение.</param>
    public static void Start(UIApplication uiApplication)
      => InitializeProperties(uiApplication);

    /// <summary>
    /// Инициализирует свойства сервиса в соответствии с текущим проектом
    /// </summary>
    /// <param name="uiApplication">Текущеее приложение.</param>
    private static void InitializeProperties(UIApplication uiApplication)
    {
      UIApplication = uiApplication;
      UIDocument = UIApplication.ActiveUIDocument;
      // Document is null when there is no active UI document, for example when no project is open.
      // Callers must check for that before querying.
      Document = UIDocument == null ? null : UIDocument.Document;
    }

    /// <summary>
    /// Возвращает подходящий чертеж легенды
    /// </summary>
    public static View GetApropriateLegendView()
    {
      // Collects non-template legend views.
      List<View> viewList = new FilteredElementCollector(Document)
          .OfCategory(BuiltInCategory.OST_Views)
          .OfClass(typeof(View))
          .Cast<View>()
          .Where(view => !view.IsTemplate && view.ViewType == ViewType.Legend)
          .ToList();
      // Picks the view with the largest Scale value. If no view matches, it returns null.
      var result = viewList.OrderByDescending(v => v.Scale).FirstOrDefault();
      return result;
    }
  }
}
