using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.FloorPerimeter;

public partial class Command
{
    /// <summary>
    /// Collects the parameters that could not be written during one run.
    /// </summary>
    public static WarningBuilder WarningBuilder = new();

    /// <summary>
    /// Runs the tool inside the command's transaction and reports what could not be written.
    /// </summary>
    private void CalculateFloorPerimeter(ExternalCommandData commandData, ElementBinding binding)
    {
        WarningBuilder = new WarningBuilder();
        Service.Start(commandData.Application);
        WarningBuilder.Show(Localization.ToolTitle);
    }
}
