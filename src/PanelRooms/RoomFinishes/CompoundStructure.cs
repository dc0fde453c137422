using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes;

public class CompoundStructure
{
    private IList<CompoundStructureLayer> Layers;

    /// <summary>
    /// The type must have a compound structure. The layer list is read once here and never
    /// refreshed afterwards.
    /// </summary>
    public CompoundStructure(HostObjAttributes hostAttributes)
    {
        Layers = hostAttributes.GetCompoundStructure().GetLayers();
    }

    private void InitializeProperties(HostObjAttributes hostAttributes)
    {
    }

    private CompoundStructureLayer GetInnerLayer(ElementId idMaterial)
    {
        return new CompoundStructureLayer();
    }

    public ElementId GetFinishMaterial(ElementId idFoundMaterial)
    {
        return null;
    }
}
