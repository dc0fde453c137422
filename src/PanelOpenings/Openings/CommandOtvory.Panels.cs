// Left out of the build: the selection handler as the first commit has it. Its calls of the panels
// mode and the electrical materials (GetElementsIntersectingSelectedDocPanels, ElementMaterialsManager
// of RevitTools.ElectricalMaterials, EventHandlerProstupySelectElementId) belong to another product
// that the project does not hold and that nothing here joins (see README). The built handler hands
// the selection to the pane.
using Autodesk.Revit.DB;
using RevitTools.ElectricalMaterials;
using System;
using System.Collections.Generic;

namespace RevitTools.PanelOpenings.Openings
{
    public partial class CommandOtvory
    {
        /// <summary>
        /// Reads the uiApp, document and view fields, so Execute must have run on this instance
        /// first.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            ICollection<ElementId> elementIds = uiApp.ActiveUIDocument.Selection.GetElementIds();
            ICollection<ElementId> allUncutElements = GetElementsIntersectingSelectedDocPanels(document, elementIds, view, out ICollection<ElementId> _);

            ElementMaterialsManager.Instance(document).ResetMaterialsWithoutIdsView(EventHandlerProstupySelectElementId.SelectedElements);

        }
    }
}
