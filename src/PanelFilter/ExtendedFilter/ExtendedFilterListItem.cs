namespace RevitTools.PanelFilter.ExtendedFilter;

using System;
using System.Runtime.CompilerServices;

public class ExtendedFilterListItem
{
	public string nazev { get; set; }

	public Type type { get; set; }

	public string poznamka { get; set; }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ExtendedFilterListItem(string nazev, Type type, string poznamka)
	{
		this.nazev = nazev;
		this.type = type;
		this.poznamka = poznamka;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		// List controls display ToString, so nazev is the visible text; a null nazev returns null.
		return nazev;
	}
}
