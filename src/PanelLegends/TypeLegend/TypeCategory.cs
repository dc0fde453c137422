using System;
using System.ComponentModel;
using System.Xml;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// One category choice for a legend: the category's id and name, the type it is narrowed to
/// (Subcategory) and the class of type parameters that gives the default columns
/// (TypeParameterClass: Door, Window, Wall, Floor, Ceiling, Roof, Text...). Kept in the XML profile
/// as a TypeCategory element.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TypeCategory
{
	public int CategoryID { get; set; }

	public string CategoryName { get; set; }

	public string Subcategory { get; set; }

	public string TypeParameterClass { get; set; }

	public string Name => CategoryName;

	/// <summary>
	/// The profile's element for this category, as the form writes it.
	/// </summary>
	public XmlNode GetXmlNode(XmlDocument doc)
	{
		XmlElement el_tc = doc.CreateElement("TypeCategory");
		el_tc.SetAttribute("CategoryName", CategoryName);
		el_tc.SetAttribute("CategoryID", CategoryID.ToString());
		XmlElement el_tsc = doc.CreateElement("TypeSubcategory");
		el_tsc.InnerText = Subcategory;
		el_tc.AppendChild(el_tsc);
		XmlElement el_tpclass = doc.CreateElement("TypeParameterClass");
		el_tpclass.InnerText = TypeParameterClass;
		el_tc.AppendChild(el_tpclass);
		return el_tc;
	}

	/// <summary>
	/// Reads the category from a profile's TypeCategory element; false when the node is not one.
	/// </summary>
	public bool SetFromPreferences(XmlNode node)
	{
		if (node?.Attributes?["CategoryID"] == null || node.Attributes["CategoryName"] == null)
			return false;
		CategoryName = node.Attributes["CategoryName"].Value;
		CategoryID = Convert.ToInt32(node.Attributes["CategoryID"].Value);
		Subcategory = node.SelectSingleNode("TypeSubcategory")?.InnerText;
		TypeParameterClass = node.SelectSingleNode("TypeParameterClass")?.InnerText;
		return true;
	}

	public TypeCategory()
	{
	}

	static TypeCategory()
	{
		// Checked before any category is built or read from preferences.
		LicenseManager.Validate(typeof(TypeCategory));
	}
}
