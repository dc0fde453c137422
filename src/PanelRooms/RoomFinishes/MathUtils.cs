namespace RevitTools.PanelRooms.RoomFinishes;

public static class MathUtils
{
    public static int GetCountRatio(double lineLength)
    {
        return 0;
    }

    public static int GetCountByVariableLength(double lineLength)
    {
        return 0;
    }
}
