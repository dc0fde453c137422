/*
 * Static helpers for the legend tools: tolerance-based comparisons of doubles, rounding to
 * invariant-culture text, millimetre/foot conversion, string format checks, parameter lookup in a
 * Revit ParameterSet, and localized tooltips. The comparison helpers all share EPS, which the
 * static constructor assigns only after the license check passes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend;
[LicenseProvider(typeof(ToolsLicenseProvider))]
public static class Utils
{
	/// <summary>
	/// Tolerance for the two-argument IsEqual and for IsGreaterOrEqual and IsLessOrEqual; 0.001
	/// from the static constructor.
	/// </summary>
	public static double EPS;

	public static double MIN;

	public static double MAX;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Deg2Rad(double x)
	{
		return x * Math.PI / 180.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Rad2Deg(double x)
	{
		return x * 180.0 / Math.PI;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsEqual(double d1, double d2, double eps)
	{
		// Strict less-than, so a difference of exactly eps is not equal: with eps 0.001, 1.0 and
		// 1.0005 are equal, but 1.0 and 1.002 are not.
		return Math.Abs(d1 - d2) < eps;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsEqual(double d1, double d2)
	{
		return IsEqual(d1, d2, EPS);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsGreaterOrEqual(double d1, double d2)
	{
		// Near-equal values count as greater or equal: (0.9995, 1.0) gives true.
		return d1 > d2 || IsEqual(d1, d2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsLessOrEqual(double d1, double d2)
	{
		return d1 < d2 || IsEqual(d1, d2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Distance(double d1, double d2)
	{
		return Math.Abs(d1 - d2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Round2String(double d)
	{
		// Invariant culture always writes a '.' separator, so 3.14159 gives "3.14"; Math.Round
		// rounds midpoints to even by default.
		return Math.Round(d, 2).ToString(CultureInfo.InvariantCulture);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Round2String3(double d)
	{
		return Math.Round(d, 3).ToString(CultureInfo.InvariantCulture);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Round2Double(double d)
	{
		return Math.Round(d, 2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double Round2LowestInt(double d)
	{
		// Floor goes toward negative infinity, so -1.5 gives -2.
		return Math.Floor(d);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsInteger(string str)
	{
		return int.TryParse(str, out _);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsDouble(string str)
	{
		// Parses with the current culture, unlike the invariant output of Round2String.
		return double.TryParse(str, out _);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsSomething(string str, string regexpr)
	{
		// A null string returns false instead of reaching Regex.IsMatch.
		return str != null && Regex.IsMatch(str, regexpr);
	}

	/// <summary>
	/// Millimetres to feet, the Revit internal length unit.
	/// </summary>
	public static double Millimeter2Feet(double millimeters)
	{
		// 304.8 mm make one foot exactly, so 609.6 gives 2.
		return millimeters / 304.8;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetUnit(double feetUnit)
	{
		// Feet to millimetre text: 1.0 gives "304.8 mm".
		return Round2String(feetUnit * 304.8) + " mm";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double GetFeet(double number)
	{
		return Millimeter2Feet(number);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStringValue(this Parameter parameter, Document doc)
	{
		// Text parameters return the raw string; every other storage type returns Revit's
		// unit-formatted value string.
		return parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
	}

	/// <summary>
	/// Null when the set holds no such parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Parameter GetParameterByID(this ParameterSet set, int id)
	{
		return set.Cast<Parameter>().FirstOrDefault(p => p.Id.IntegerValue == id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static Parameter GetParameterByName(this ParameterSet set, string name)
	{
		// When names repeat, the first parameter in the set's order wins; null if none match.
		return set.Cast<Parameter>().FirstOrDefault(p => p.Definition.Name == name);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ShowHelpToolTip(this Control ctrl, string resourceKeyTitle, string resourceKeyContent)
	{
		// When a resource key is missing, the key itself is shown.
		ToolTip tip = new ToolTip { ToolTipTitle = Localization.ResourceManager.GetString(resourceKeyTitle) ?? resourceKeyTitle };
		tip.Show(Localization.ResourceManager.GetString(resourceKeyContent) ?? resourceKeyContent, ctrl);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static Utils()
	{
		// Runs before the fields are set; if it throws, the type fails to initialize and later
		// uses of Utils throw TypeInitializationException.
		LicenseManager.Validate(typeof(Utils));
		EPS = 0.001;
		MIN = -100000.0;
		MAX = 100000.0;
	}
}
