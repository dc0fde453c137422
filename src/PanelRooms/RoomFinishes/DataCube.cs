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
}
