using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Helper;
using RevitTools.Helper.Logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RevitTools.PanelProject.LinkChecker
{
  /// <summary>
  /// One watched document: a file watcher for each of its linked models, and the time each linked
  /// file had when it was last loaded.
  /// </summary>
  public class DocumentContainer
  {
    private bool isDirty;
    private Dictionary<FileWatcherContainer, RevitLinkType> Links;
    private Dictionary<FileWatcherContainer, DateTime> LoadedFileTimes;

    public Document Document { get; }
    public bool ReloadLink { get; set; }

    /// <summary>
    /// Marking the document asks Revit, through the external event, to check its links.
    /// </summary>
    public bool IsDirty
    {
      get { return isDirty; }
      set
      {
        isDirty = value;
        if (value) Service.MakeRequest(RequestId.WatcherEvent);
      }
    }

    public DocumentContainer(Document document)
    {
      Document = document;
      Links = new Dictionary<FileWatcherContainer, RevitLinkType>();
      LoadedFileTimes = new Dictionary<FileWatcherContainer, DateTime>();
      foreach (RevitLinkType linkType in new FilteredElementCollector(document).OfClass(typeof(RevitLinkType)).Cast<RevitLinkType>())
      {
        FileWatcherContainer watcher = new FileWatcherContainer(this, linkType.GetExternalFileReference());
        Links.Add(watcher, linkType);
        LoadedFileTimes.Add(watcher, File.GetLastWriteTimeUtc(Utils.GetFullPathToLinkedFile(linkType.GetExternalFileReference())));
        watcher.EnableRaisingEvents(true);
      }
    }

    public void EnableRaisingEvents(bool value)
    {
      Links.Keys.ToList().ForEach(watcher => watcher.EnableRaisingEvents(value));
    }

    /// <summary>
    /// Reloads the links whose file changed since it was loaded and reports each reload. Runs in
    /// Revit's API context with no transaction open.
    /// </summary>
    public void CheckDocumentLinks()
    {
      if (!IsDirty || !ReloadLink) return;
      isDirty = false;
      ReloadLink = false;
      ProjectData.Load(Document);

      List<string> messages = new List<string>();
      foreach (FileWatcherContainer watcher in Links.Keys)
      {
        ExternalFileReference reference = watcher.GetExternalFileReference();
        DateTime fileTime = File.GetLastWriteTimeUtc(Utils.GetFullPathToLinkedFile(reference));
        if (fileTime == LoadedFileTimes[watcher]) continue;

        LoadedFileTimes[watcher] = fileTime;
        LinkLoadResult result = Links[watcher].Reload();
        string message = Utils.ConstructMessage(reference, Document, result.LoadResult.ToString());
        Log.Information(message);
        messages.Add(message);
      }

      if (messages.Any())
        TaskDialog.Show(Internal.Buttons.Localization.BtnLinkChecker, string.Join("\n\n", messages));
    }
  }
}
