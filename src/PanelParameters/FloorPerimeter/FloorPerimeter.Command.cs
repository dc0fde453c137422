using System.ComponentModel;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.Common;
using RevitTools.Ribbon;

namespace RevitTools.PanelParameters.FloorPerimeter;

[LicenseProvider(typeof(LicenseProvider))]
[Transaction(TransactionMode.Manual)]
[Regeneration(RegenerationOption.Manual)]
public partial class Command : CommandProxy, IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        // The binding is looked up before the transaction starts, because reading needs no
        // transaction.
        var floorPerimeterParameter = commandData.Application.ActiveUIDocument.Document.GetBindingMap()
            .GetElementBinding(FloorPerimeterPanelParameter.Instance.FloorPerimeter);

        // A single transaction named after this method covers all writes. If it is disposed before
        // Commit, the changes are rolled back.
        using var t = new Transaction(commandData.Application.ActiveUIDocument.Document,
            MethodBase.GetCurrentMethod().Name);
        t.Start();

        CalculateFloorPerimeter(commandData, floorPerimeterParameter);

        t.Commit();
        return Result.Succeeded;
    }
}
