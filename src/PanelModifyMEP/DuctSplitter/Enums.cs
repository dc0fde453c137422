using System.ComponentModel;
using System.Resources;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  [LicenseProvider(typeof (ExtendedLicFileLicenseProvider))]
  public class Enums
  {
    static Enums()
    {
      LicenseManager.Validate(typeof (Enums));
    }

    /// <summary>
    /// Pipes and ducts each get an invalid member beside their three shapes, while conduit has a
    /// single member.
    /// </summary>
    public enum MepProfileType
    {
      unknown,
      pipe_invalid,
      pipe_round,
      pipe_rect,
      pipe_oval,
      duct_invalid,
      duct_round,
      duct_rect,
      duct_oval,
      conduit,
    }
  }
}
