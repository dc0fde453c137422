using Autodesk.Revit.DB;
using RevitTools.Helper.Logger;
using System.IO;
using System.Security.Permissions;

namespace RevitTools.PanelProject.LinkChecker
{
  /// <summary>
  /// Watches one linked file of one document and flags that document whenever the file changes.
  /// </summary>
  public class FileWatcherContainer
  {
    private FileSystemWatcher Watcher;
    private DocumentContainer Document;
    private ExternalFileReference ExternalFileReference;

    public FileWatcherContainer(DocumentContainer document, ExternalFileReference externalFileReference)
    {
      this.Document = document;
      this.ExternalFileReference = externalFileReference;
      SetupWatcher();
    }

    private void SetupWatcher()
    {
      string localPath = Utils.GetFullPathToLinkedFile(ExternalFileReference);
      string dir = Path.GetDirectoryName(localPath);
      string fileName = Path.GetFileName(localPath);
      CreateWatcher(dir, fileName);
    }

    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    private void CreateWatcher(string directory, string fileName)
    {
      // A new FileSystemWatcher starts with events disabled, so nothing fires until
      // EnableRaisingEvents(true).
      Watcher = new FileSystemWatcher();
      Watcher.Path = directory;
      // The filter is the exact file name, so other files in the directory are ignored.
      Watcher.Filter = fileName;
      Watcher.Changed += WatcherOnChanged;
    }

    public void EnableRaisingEvents(bool value)
    {
      Watcher.EnableRaisingEvents = value;
    }

    public ExternalFileReference GetExternalFileReference()
    {
      return ExternalFileReference;
    }

    public DocumentContainer GetDocument()
    {
      return Document;
    }

    /// <summary>
    /// This runs on a thread-pool thread, not Revit's API thread, so it only sets flags. One save
    /// can raise several Changed events, and setting the flags again has no further effect.
    /// </summary>
    private void WatcherOnChanged(object source, FileSystemEventArgs e)
    {
      Log.Information("File has changed: " + e.FullPath + " " + e.ChangeType.ToString());
      DocumentContainer dc = GetDocument();
      dc.ReloadLink = true;
      dc.IsDirty = true;
    }
  }
}
