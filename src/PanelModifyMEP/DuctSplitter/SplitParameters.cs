using System.ComponentModel;
using System.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  [LicenseProvider(typeof (ExtendedLicFileLicenseProvider))]
  public class SplitParameters
  {
    static SplitParameters()
    {
      LicenseManager.Validate(typeof (SplitParameters));
    }

    /// <summary>
    /// Argument order differs from property order: all six lengths come first, then all six
    /// minimums, then conduit length and minimum. Because every value is a double, a swapped
    /// argument still compiles.
    /// </summary>
    public SplitParameters(double lengthPipeRound, double lengthPipeRect, double lengthPipeOvl, double lengthDuctRound, double lengthDuctRect, double lengthDuctOvl, double lengthPipeRoundMin, double lengthPipeRectMin, double lengthPipeOvlMin, double lengthDuctRoundMin, double lengthDuctRectMin, double lengthDuctOvlMin, double conduitLengthValue, double conduitLengthMinValue, bool isFlowDirection, SplittingMethodEnum splittingMethod)
    {
    }

    public double LengthPipeRound { get; set; }

    public double LengthPipeRoundMin { get; set; }

    public double LengthPipeRect { get; set; }

    public double LengthPipeRectMin { get; set; }

    public double LengthPipeOvl { get; set; }

    public double LengthPipeOvlMin { get; set; }

    public double LengthDuctRound { get; set; }

    public double LengthDuctRoundMin { get; set; }

    public double LengthDuctRect { get; set; }

    public double LengthDuctRectMin { get; set; }

    public double LengthDuctOvl { get; set; }

    public double LengthDuctOvlMin { get; set; }

    public double ConduitLengthValue { get; set; }

    public double ConduitLengthMinValue { get; set; }

    public bool IsFlowDirection { get; set; }

    public SplittingMethodEnum SplittingMethod { get; set; }

    private Enums.MepProfileType GetPipeType(Element element) => default;

    private Enums.MepProfileType GetDuctType(Element element) => default;

    /// <summary>
    /// This overloads object.GetType(), so a call with no argument still reaches the inherited
    /// method.
    /// </summary>
    private Enums.MepProfileType GetType(Element element) => default;

    /// <summary>
    /// Conduit has one length and one minimum with no shape split, while pipes and ducts have one
    /// of each per profile.
    /// </summary>
    public double GetLengthByProfileType(Element element) => default;

    public double GetLingthMinByProfileType(Element element) => default;
  }
}
