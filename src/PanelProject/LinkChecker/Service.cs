using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Internal.UI;

namespace RevitTools.PanelProject.LinkChecker
{
  /// <summary>
  /// The documents whose links are watched and the external event that brings a file change into
  /// Revit's API context.
  /// </summary>
  public static class Service
  {
    public static ApplicationContainer ApplicationContainer = new ApplicationContainer();
    public static RequestHandler RequestHandler;
    public static ExternalEvent ExternalEvent;
    public static IconSet IconSet = new IconSet(string.Empty);

    /// <summary>
    /// Creates the external event; it must run in Revit's API context, as a command does.
    /// </summary>
    public static void Initialize()
    {
      if (ExternalEvent != null) return;
      RequestHandler = new RequestHandler();
      ExternalEvent = ExternalEvent.Create(RequestHandler);
    }

    /// <summary>
    /// Starts watching the document's linked files, or stops when they are watched already. The
    /// button shows the start icon while watching.
    /// </summary>
    public static bool Toggle(Document document)
    {
      Initialize();
      bool isActive = !ApplicationContainer.DocumentContainerExist(document);
      if (isActive)
        ApplicationContainer.AddDocument(document);
      else
        ApplicationContainer.RemoveDocument(document);
      Utils.ChangeIconForButton(isActive, IconSet);
      return isActive;
    }

    public static void MakeRequest(RequestId requestId)
    {
      RequestHandler.Request.Make(requestId);
      ExternalEvent.Raise();
    }
  }
}
