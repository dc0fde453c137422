using Autodesk.Revit.DB;
using System.ComponentModel;
using System.Resources;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  [LicenseProvider(typeof (ExtendedLicFileLicenseProvider))]
  public class Joins
  {
    public XYZ Point;
    public Element Element;
    public Element Duct;
    public Connector Connector;

    /// <summary>
    /// Validate throws LicenseException if no valid license is found, so first use of Joins fails.
    /// </summary>
    static Joins()
    {
      LicenseManager.Validate(typeof (Joins));
    }
  }
}
