using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// Links a display name to a type through TypeID.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TypeSubCategory
{
	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public int TypeID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TypeSubCategory()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static TypeSubCategory()
	{
		// Same license gate as the other legend types, run before first use.
		LicenseManager.Validate(typeof(TypeSubCategory));
	}
}
