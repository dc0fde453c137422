using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// The debugger shows Name, ID and Order together, which helps when checking column ordering.
/// </summary>
[DebuggerDisplay("Name = {Name}, ID = {ID}, Order = {Order}")]
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TypeParameter
{
	/// <summary>
	/// Order and Checked have explicit backing fields, unlike the auto-properties around them.
	/// </summary>
	private int order;

	private bool ischecked;

	/// <summary>
	/// One parameter offered as a legend column, with header text, group text, width and order.
	/// </summary>
	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public string UniqueID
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

	public bool Checked
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return ischecked;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			ischecked = value;
		}
	}

	public string HeaderText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public string GroupText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public int Width
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	/// <summary>
	/// Plain pass-through to the order field with no range or duplicate check, so callers keep
	/// orders unique.
	/// </summary>
	public int Order
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return order;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			order = value;
		}
	}

	public int FieldID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	/// <summary>
	/// Always 0 as written and has no setter, so it cannot hold a stored width.
	/// </summary>
	public int DefaultWidth
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return 0;
		}
	}

	public bool IsModel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public bool IsComputed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public bool HasValue
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	public string DataType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}

	/// <summary>
	/// Always true as written, so every parameter is offered as a filter choice.
	/// </summary>
	public bool IsFilterable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TypeParameter()
	{
	}

	/// <summary>
	/// The supplied name, uid and id are not stored by this constructor as shown.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public TypeParameter(string name, string uid, int id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public XmlNode GetXmlNode(XmlDocument doc)
	{
		// Returns null as written; callers appending it to XML must check first.
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update(XmlDocument doc, TypeCategory selected)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool SetFromPreferences(XmlDocument doc, TypeCategory selected)
	{
		// Always reports true as written, even when no matching preference exists.
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static TypeParameter()
	{
		LicenseManager.Validate(typeof(TypeParameter));
	}
}
