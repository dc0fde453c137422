using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// Opens the join window on the active document, with the saved settings when they are kept.
/// </summary>
[Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
public class Command : CommandProxy, IExternalCommand
{
	public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
	{
		UIApplication = commandData.Application;
		UIDocument = UIApplication.ActiveUIDocument;
		Document = UIDocument.Document;

		AutoJoin_Form form = new AutoJoin_Form
		{
			document = Document,
			selection = UIDocument.Selection
		};
		// The settings need the document, so they are loaded once it is set.
		form.initForm();
		form.ShowDialog();
		return Result.Succeeded;
	}
}
