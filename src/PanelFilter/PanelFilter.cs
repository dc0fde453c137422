namespace RevitTools.PanelFilter;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RevitTools.Internal;
using j5wkyNJoEQPLa8Rspw;

public class PanelFilter : PanelData
{
	private static readonly PanelFilter _Instance;

	public static FeatureData ExtendedFilter;

	public static PanelFilter Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _Instance;
		}
	}

	public override List<FeatureData> Features
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// A new list is built on every read, so callers can change it freely; it reflects
			// ExtendedFilter's current value.
			return new List<FeatureData> { ExtendedFilter };
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static PanelFilter()
	{
		// Assigned before _Instance is built, so the feature exists before any PanelFilter object
		// does.
		ExtendedFilter = new FeatureData
		{
			ID = 23,
			Name = HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(24352),
			Text = HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(24368),
			ToolTip = HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(24406),
			Description = HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(24448),
			CommandPath = "RevitTools.PanelFilter.ExtendedFilter.FilterCommand",
			HashTag = HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(24488),
			ImageName = HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(24556),
			RequiredLicenseType = LicenseType.Free
		};
		_Instance = new PanelFilter();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PanelFilter()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Create(CreationData creationData)
	{
	}
}
