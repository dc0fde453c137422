using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// Wraps a wall element; the element goes unchanged to the RoomObject base.
/// </summary>
public class RoomWall(Element element) : RoomObject(element)
{
    private void InitializeProperties(ReferencePackage package)
    {
    }

    protected override Parameter GetTypeParameter(BuiltInParameter builtInParameter)
    {
        return null;
    }

    public override List<Material> GetMaterials()
    {
        return null;
    }

    public static ReferenceIntersector GetIntersector()
    {
        return null;
    }
}
