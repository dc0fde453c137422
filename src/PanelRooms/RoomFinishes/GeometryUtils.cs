using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomFinishes;

public static class GeometryUtils
{
    public static XYZ GetPointAtDistance(XYZ startPoint, XYZ vector, double distanceRatio)
    {
        return null;
    }
}
