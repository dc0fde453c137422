using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// Number, unit, parameter and tooltip helpers shared across the legend code.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public static class Utils
{
	/// <summary>
	/// These three are set only in the static constructor below and stay public and writable.
	/// </summary>
	public static double EPS;

	public static double MIN;

	public static double MAX;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Deg2Rad(double x)
	{
		return 0.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Rad2Deg(double x)
	{
		return 0.0;
	}

	/// <summary>
	/// The two-argument overload compares without a caller-supplied tolerance.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsEqual(double d1, double d2, double eps)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsEqual(double d1, double d2)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsGreaterOrEqual(double d1, double d2)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsLessOrEqual(double d1, double d2)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Distance(double d1, double d2)
	{
		return 0.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Round2String(double d)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Round2String3(double d)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Round2Double(double d)
	{
		return 0.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Round2LowestInt(double d)
	{
		return 0.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsInteger(string str)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsDouble(string str)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsSomething(string str, string regexpr)
	{
		return true;
	}

	/// <summary>
	/// Takes a value in feet, the Revit internal length unit.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetUnit(double feetUnit)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double GetFeet(double number)
	{
		return 0.0;
	}

	/// <summary>
	/// Extension on Revit Parameter; the Document argument is passed alongside the parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStringValue(this Parameter parameter, Document doc)
	{
		return null;
	}

	/// <summary>
	/// Returns null as written, so lookups by ID or name must check for null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Parameter GetParameterByID(this ParameterSet set, int id)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Parameter GetParameterByName(this ParameterSet set, string name)
	{
		return null;
	}

	/// <summary>
	/// Both arguments are resource keys, not the displayed text itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ShowHelpToolTip(this Control ctrl, string resourceKeyTitle, string resourceKeyContent)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static Utils()
	{
		LicenseManager.Validate(typeof(Utils));
		// A tolerance of 0.001, so 1.0 and 1.0005 differ by less than EPS.
		EPS = 0.001;
		// MIN and MAX span -100000 to 100000.
		MIN = -100000.0;
		MAX = 100000.0;
	}
}
