using System.ComponentModel;

namespace RevitTools.PanelLegends.TypeLegend;
/// <summary>
/// A type of the chosen category, by its name (CategoryName) and id (CategoryID); the legend's
/// schedule keeps the elements of this type. Name is what the subcategory list shows.
/// </summary>
[LicenseProvider(typeof(ToolsLicenseProvider))]
public class TypeSubCategory
{
	public string CategoryName { get; set; }

	public int CategoryID { get; set; }

	public string Name => CategoryName;

	public TypeSubCategory()
	{
	}

	static TypeSubCategory()
	{
		// Same license gate as the other legend types, run before first use.
		LicenseManager.Validate(typeof(TypeSubCategory));
	}
}
