using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;


namespace RevitTools.PanelProject.LinkChecker
{
  public class ApplicationContainer
  {
    private List<DocumentContainer> Documents;

    public ApplicationContainer()
    {
      Documents = new List<DocumentContainer>();
    }

    public void CheckDocumentsLinks(Document document)
    {
      // Containers are matched by PathName, not by Document instance. If no container matches, the
      // call does nothing.
      DocumentContainer DocumentContainer = Documents.Where(x => x.Document.PathName == document.PathName).FirstOrDefault();
      if (DocumentContainer != null)
      {
        DocumentContainer.CheckDocumentLinks();
      }
    }

    public bool DocumentContainerExist(Document document)
    {
      return Documents.Any(x => x.Document.PathName == document.PathName);
    }
    public void AddDocument(Document document)
    {
      DocumentContainer newDc = new DocumentContainer(document);
      // This does not check for an existing entry. DocumentContainerExist is the test for one.
      Documents.Add(newDc);
    }

    public void RemoveDocument(Document document)
    {
      // This removes every container with the same PathName, including duplicates, and stops
      // their watchers.
      Documents.Where(x => x.Document.PathName == document.PathName).ToList().ForEach(x => x.EnableRaisingEvents(false));
      Documents.RemoveAll(x => x.Document.PathName == document.PathName);
    }
  }
}
