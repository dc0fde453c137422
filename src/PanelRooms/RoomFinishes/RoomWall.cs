using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// Wraps a wall element; the element goes unchanged to the RoomObject base.
/// </summary>
public class RoomWall(Element element) : RoomObject(element)
{
    public RoomWall(ReferencePackage package) : this(package.Element)
    {
        InitializeProperties(package);
    }

    private void InitializeProperties(ReferencePackage package)
    {
        this.InitializeFace(package.Face, package.SegmentLength);
    }

    protected override Parameter GetTypeParameter(BuiltInParameter builtInParameter)
    {
        var type = HostObject.Document.GetElement(HostObject.GetTypeId());
        return type.get_Parameter(builtInParameter);
    }

    public override List<Material> GetMaterials()
    {
        return base.GetMaterials();
    }

    /// <summary>
    /// Wall faces only, found through the same 3D view as floors and ceilings.
    /// </summary>
    public static ReferenceIntersector GetIntersector()
    {
        var view3D = ModelFunctions.GetView3D(RoomFinishesCommandWPF.Instance.Document);
        var catFilter = new ElementMulticategoryFilter(new List<BuiltInCategory>() { BuiltInCategory.OST_Walls });
        return new ReferenceIntersector(catFilter, FindReferenceTarget.Face, view3D);
    }
}
