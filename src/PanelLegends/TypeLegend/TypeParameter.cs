using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// One parameter offered as a column of the legend's schedule: the parameter (ParameterId, Id,
/// FieldType, StorageType), the category it was offered for, the column's header (DisplayName),
/// the text of a note column (Value), its width in millimetres, its group text and whether it is
/// ticked. UID is the parameter id as text, the grid's hidden ID column.
/// </summary>
[DebuggerDisplay("Name = {Name}, Id = {Id}, RowNumber = {RowNumber}")]
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TypeParameter
{
	public string Name { get; set; }

	public int Id { get; set; }

	public ElementId ParameterId { get; set; } = ElementId.InvalidElementId;

	public string UID => ParameterId.IntegerValue.ToString();

	public int CategoryID { get; set; }

	public string CategoryName { get; set; }

	public bool Checked { get; set; }

	public string DisplayName { get; set; }

	public string Value { get; set; }

	public string DisplayValue { get; set; }

	public double Width { get; set; }

	public string Grouping { get; set; }

	public string UserDefinedGrouping { get; set; }

	public int RowNumber { get; set; }

	public ScheduleFieldType FieldType { get; set; }

	public StorageType StorageType { get; set; }

	/// <summary>
	/// The schedule filter operators the parameter's storage type allows (ScheduleOperatorInfo.type):
	/// the comparisons for every value, and the text operators for text and element ids, which
	/// the schedule compares as text.
	/// </summary>
	public List<ScheduleFilterType> FilterOperators
	{
		get
		{
			var operators = new List<ScheduleFilterType> { ScheduleFilterType.Equal, ScheduleFilterType.NotEqual, ScheduleFilterType.GreaterThan, ScheduleFilterType.GreaterThanOrEqual, ScheduleFilterType.LessThan, ScheduleFilterType.LessThanOrEqual };
			if (StorageType == StorageType.String || StorageType == StorageType.ElementId)
				operators.AddRange(new[] { ScheduleFilterType.BeginsWith, ScheduleFilterType.NotBeginsWith, ScheduleFilterType.EndsWith, ScheduleFilterType.NotEndsWith, ScheduleFilterType.Contains, ScheduleFilterType.NotContains });
			return operators;
		}
	}

	public bool Readonly { get; set; }

	/// <summary>
	/// The parameter id held by a UID; -1 for text that holds none.
	/// </summary>
	public static int UidToId(string uid)
	{
		return int.TryParse(uid, out int id) ? id : -1;
	}

	/// <summary>
	/// The profile's element for this parameter, as the form writes it.
	/// </summary>
	public XmlNode GetXmlNode(XmlDocument doc)
	{
		XmlElement el_type = doc.CreateElement("TypeParameter");
		el_type.SetAttribute("CategoryName", CategoryName);
		el_type.SetAttribute("CategoryID", CategoryID.ToString());
		return el_type;
	}

	/// <summary>
	/// Reads the parameter from a profile's TypeParameter element; false when the node is not one.
	/// </summary>
	public bool SetFromPreferences(XmlNode node)
	{
		if (node?.Attributes?["CategoryID"] == null || node.Attributes["CategoryName"] == null)
			return false;
		CategoryName = node.Attributes["CategoryName"].Value;
		CategoryID = Convert.ToInt32(node.Attributes["CategoryID"].Value);
		return true;
	}

	public TypeParameter()
	{
	}

	static TypeParameter()
	{
		LicenseManager.Validate(typeof(TypeParameter));
	}
}
