using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTools.PanelRooms.RoomFinishes;

/// <summary>
/// Holds the document, UI document and temporary 3D view shared by one command run.
/// </summary>
public class DataCube
{
    public Document Document;

    public UIDocument UIDocument;

    public View3DContainer View3D;

    public View ActiveView;

    /// <summary>
    /// The rooms of the run, by container.
    /// </summary>
    public static List<RoomContainer> Rooms;

    /// <summary>
    /// Whether the window closes after a confirm; it does unless it is kept alive.
    /// </summary>
    public static bool CloseFormAtCompletion;

    public bool KeepWindowAlive
    {
        get => !CloseFormAtCompletion;
        set => CloseFormAtCompletion = !value;
    }

    public DataCube(MemoryCube memory)
    {
        Document = memory.ActiveDocument;
        UIDocument = memory.ActiveUIDocument;
    }
}
