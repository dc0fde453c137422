using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Threading;

namespace RevitTools.PanelProject.LinkChecker
{
  /// <summary>
  /// The pending request; only the latest one made is taken.
  /// </summary>
  public class Request
  {
    private int m_request = (int)RequestId.None;

    public RequestId Take()
    {
      return (RequestId)Interlocked.Exchange(ref m_request, (int)RequestId.None);
    }

    public void Make(RequestId request)
    {
      Interlocked.Exchange(ref m_request, (int)request);
    }
  }

  /// <summary>
  /// Runs the link checker's requests in Revit's API context: a watcher event checks the links of
  /// every open document that is watched.
  /// </summary>
  public class RequestHandler : IExternalEventHandler
  {
    public Request Request { get; } = new Request();

    public string GetName()
    {
      return "LinkChecker";
    }

    public void Execute(UIApplication uiapplication)
    {
      if (Request.Take() != RequestId.WatcherEvent) return;
      foreach (Document document in uiapplication.Application.Documents)
      {
        Service.ApplicationContainer.CheckDocumentsLinks(document);
      }
    }
  }
}
