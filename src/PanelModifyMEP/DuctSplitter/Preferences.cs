using System.ComponentModel;
using System.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelModifyMEP.DuctSplitter
{
  [LicenseProvider(typeof (ExtendedLicFileLicenseProvider))]
  internal class Preferences
  {
    /// <summary>
    /// This field is public and static, so all Preferences instances and other classes share one
    /// Document.
    /// </summary>
    public static Document Document;

    private Microsoft.Win32.RegistryKey RegKey => default;

    private string DefaultLengthMetric => default;

    private string DefaultLengthImperial => default;

    private string DefaultMinLengthMetric => default;

    private string DefaultMinLengthImperial => default;

    /// <summary>
    /// The metric and imperial postfixes let one base key hold a separate stored value for each
    /// unit system.
    /// </summary>
    private string KeyPostfixMetric => default;

    private string KeyPostfixImperial => default;

    static Preferences()
    {
      LicenseManager.Validate(typeof (Preferences));
    }

    internal Preferences(Document document)
    {
    }

    internal void SaveVal(string key, string value)
    {
    }

    internal string LoadStringVal(string key) => default;

    /// <summary>
    /// Minimum lengths are read apart from segment lengths and have their own metric and imperial
    /// defaults.
    /// </summary>
    internal string LoadStringMinVal(string key) => default;

    internal bool LoadBoolVal(string key) => default;

    private string InitRegStringKey(string key) => default;

    private string InitRegStringMinKey(string key) => default;

    internal string LoadStringDefaultVal(string key, string defKey) => default;

    internal string DefaultMinLengthValue() => default;

    internal string DefaultLengthValue() => default;

    private bool InitRegistryBoolValue(string value) => default;

    private string KeyByUnits(string key) => default;
  }
}
