using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Resources;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  [LicenseProvider(typeof (ExtendedLicFileLicenseProvider))]
  public class OriginElement
  {
    /// <summary>
    /// This field is static, so all OriginElement instances share one Document.
    /// </summary>
    private static Document Document;
    private Category Category;

    private Element _element { get; set; }

    static OriginElement()
    {
      // This runs once, before first use of the type, and throws LicenseException if no license
      // validates.
      LicenseManager.Validate(typeof (OriginElement));
    }

    public OriginElement(Document document, ElementId elementId)
    {
    }

    public bool IsValid() => true;

    private BuiltInCategory GetBuiltInCategory() => default;
  }
}
