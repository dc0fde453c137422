using System.ComponentModel;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// Every class here runs LicenseManager.Validate in its static constructor, so the first touch of
/// the type throws LicenseException if ToolsLicenseProvider refuses it.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TitleBlock
{
	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public ElementId ElementID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public string DisplayName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TitleBlock()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TitleBlock(ElementId eid, string name)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TitleBlock(FamilySymbol symbol)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static TitleBlock()
	{
		// Runs once per AppDomain before any member is used; a failure leaves the type unusable
		// for the rest of the session.
		LicenseManager.Validate(typeof(TitleBlock));
	}
}
