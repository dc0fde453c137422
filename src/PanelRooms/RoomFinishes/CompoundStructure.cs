using System.Linq;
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
        InitializeProperties(hostAttributes);
    }

    private void InitializeProperties(HostObjAttributes hostAttributes)
    {
        Layers = hostAttributes.GetCompoundStructure().GetLayers();
    }

    /// <summary>
    /// The layer of the material; without one, the last layer, which lies on the inner side.
    /// </summary>
    private CompoundStructureLayer GetInnerLayer(ElementId idMaterial)
    {
        return Layers.FirstOrDefault(layer => layer.MaterialId == idMaterial) ?? Layers.LastOrDefault() ?? new CompoundStructureLayer();
    }

    /// <summary>
    /// The found material when a layer has it, else the inner layer's material.
    /// </summary>
    public ElementId GetFinishMaterial(ElementId idFoundMaterial)
    {
        return GetInnerLayer(idFoundMaterial).MaterialId;
    }
}
