using System.ComponentModel;
using Autodesk.Revit.DB;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// Every class here runs LicenseManager.Validate in its static constructor, so the first touch of
/// the type throws LicenseException if ToolsLicenseProvider refuses it.
/// A title block type offered for the legend's sheet: ID is its element id, Name is shown in the
/// title block combo and kept in the profile.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TitleBlock
{
	public string Name { get; set; }

	public int ID { get; set; }

	public ElementId ElementID { get; set; }

	public string DisplayName { get; set; }

	public TitleBlock()
	{
	}

	public TitleBlock(ElementId eid, string name)
	{
		ElementID = eid;
		ID = eid.IntegerValue;
		Name = name;
		DisplayName = name;
	}

	public TitleBlock(FamilySymbol symbol)
		: this(symbol.Id, symbol.Name)
	{
		DisplayName = symbol.FamilyName + ": " + symbol.Name;
	}

	static TitleBlock()
	{
		// Runs once per AppDomain before any member is used; a failure leaves the type unusable
		// for the rest of the session.
		LicenseManager.Validate(typeof(TitleBlock));
	}
}
