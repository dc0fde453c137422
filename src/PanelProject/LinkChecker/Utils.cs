using Autodesk.Revit.DB;
using RevitTools.Helper;
using System.IO;

namespace RevitTools.PanelProject.LinkChecker
{
  public class Utils
  {
    public static string GetFullPathToLinkedFile(ExternalFileReference externalFileReference)
    {
      ModelPath path = externalFileReference.GetPath();
      // Relative links are resolved by Revit against the host model: their absolute path. Every
      // other path type is returned as its user-visible path.
      if (externalFileReference.PathType == PathType.Relative)
      {
        return ModelPathUtils.ConvertModelPathToUserVisiblePath(externalFileReference.GetAbsolutePath());
      }
      else
      {
        return ModelPathUtils.ConvertModelPathToUserVisiblePath(path);
      }
    }

    public static void ChangeIconForButton(bool isActive, RevitTools.Internal.UI.IconSet iconSet)
    {
      // Active selects the start images and inactive the stop images. The Dark properties get the
      // white variants in both sizes.
      iconSet.IconString32 = isActive ? "/RevitTools;component/Resources/air-start-32x32.png" : "/RevitTools;component/Resources/air-stop-32x32.png";
      iconSet.IconString32Dark = isActive ? "/RevitTools;component/Resources/air-start-white-32x32.png" : "/RevitTools;component/Resources/air-stop-white-32x32.png";
      iconSet.IconString16 = isActive ? "/RevitTools;component/Resources/air-start-16x16.png" : "/RevitTools;component/Resources/air-stop-16x16.png";
      iconSet.IconString16Dark = isActive ? "/RevitTools;component/Resources/air-start-white-16x16.png" : "/RevitTools;component/Resources/air-stop-white-16x16.png";
      iconSet.UpdateIcon("LinkChecker");
    }

    public static string ConstructMessage(ExternalFileReference externalFileReference, Document document, string definition)
    {
      // Each field after the first begins on a new line with a leading space. MODEL is the host
      // document's path, not the link's.
      return string.Format("EXTERNAL FILE: {0}\n REPORT DATE: {1}\n PROJECT ID: {2}\n MODEL: {3}\n TYPE: {4}\n RESULT: {5}", GetFullPathToLinkedFile(externalFileReference), Helper.Helper.CurrentDate(), ProjectData.ProjectDataDictionary["Address_Number"], document.PathName, externalFileReference.ExternalFileReferenceType.ToString(), definition);
    }
  }
}
