using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelParameters.FloorPerimeter
{
    /// <summary>
    /// The parameters a run could not set, shown to the user at its end.
    /// </summary>
    public class WarningBuilder
    {
        public List<ElementId> ParametersFailedToSet { get; } = new();

        public void AddParameterFailedToSet(ElementId parameterId)
        {
            ParametersFailedToSet.Add(parameterId);
        }

        public void Show(string title)
        {
            if (ParametersFailedToSet.Count > 0)
                TaskDialog.Show(title, string.Join(", ", ParametersFailedToSet.Select(id => id.ToString())));
        }
    }
}
