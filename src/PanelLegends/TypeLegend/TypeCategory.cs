using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// One category choice for a legend, holding its title block link and the grouping and filter
/// settings kept in the XML preferences.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TypeCategory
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

	public int TitleBlockID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public bool Selected
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	/// <summary>
	/// Kept as a string identifier rather than an int, unlike ID and TitleBlockID.
	/// </summary>
	public string GroupByParameterID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public string FilterByParameterID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public bool UseGrouping
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public bool UseFiltering
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	/// <summary>
	/// Uses the Revit ScheduleFilterType, while Update takes a ScheduleOperatorInfo for the same
	/// setting.
	/// </summary>
	public ScheduleFilterType FilterOperator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public string FilterValue
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	/// <summary>
	/// Returns null as shown, so callers must handle a missing node.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public XmlNode GetXmlNode(XmlDocument doc, TypeCategory selected)
	{
		return null;
	}

	/// <summary>
	/// Always reports true as written, whatever the document holds.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SetFromPreferences(XmlDocument doc, TypeCategory selected)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateXml(XmlDocument doc, TypeCategory selected)
	{
	}

	/// <summary>
	/// The optional updateObj defaults to false; callers must pass true explicitly when they want
	/// that behaviour.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update(XmlDocument doc, TypeCategory selected, TitleBlock block, List<TypeParameter> list, TypeParameter filterby, TypeParameter groupby, bool usegrouping, bool usefiltering, ScheduleOperatorInfo filteroperator, string filtervalue, bool updateObj = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetTitleBlockID(XmlDocument doc)
	{
		// Returns 0 as written for every document.
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TypeCategory()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static TypeCategory()
	{
		// Checked before any category is built or read from preferences.
		LicenseManager.Validate(typeof(TypeCategory));
	}
}
