using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelManage.ParameterManager
{
	/// <summary>
	/// Static fields outlive any one command and keep the last assigned values until reset.
	/// </summary>
	public class Service
	{
		public static UIApplication UIApplication;
		public static UIDocument UIDocument;
		public static Document Document;
		public static Element ProjectInformationElement;
		public static OpeningForm OpeningForm;
		public static AddParametersForm AddParametersForm;
	}
}
