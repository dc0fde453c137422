using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelSchedules.ImportSchedules
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  public class Localization
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Localization()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        if (Localization.resourceMan == null)
          Localization.resourceMan = new ResourceManager("RevitTools.PanelSchedules.ImportSchedules.Localization", typeof (Localization).Assembly);
        return Localization.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Localization.resourceCulture;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => Localization.resourceCulture = value;
    }

    public static string ImportSchedule_msgTabulka
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Localization.ResourceManager.GetString(nameof (ImportSchedule_msgTabulka), Localization.resourceCulture);
      }
    }

    public static string ImportSchedule_msgTabulka1
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Localization.ResourceManager.GetString(nameof (ImportSchedule_msgTabulka1), Localization.resourceCulture);
      }
    }

    public static string ImportSchedule_description
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Localization.ResourceManager.GetString(nameof (ImportSchedule_description), Localization.resourceCulture);
      }
    }

    public static string ImportSchedule_main
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return Localization.ResourceManager.GetString(nameof (ImportSchedule_main), Localization.resourceCulture);
      }
    }
  }
}
