using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace RevitTools.PanelRooms.RoomToFloor
{
  /// <summary>
  /// Pairs a FloorType with a display Name. The two are set independently, so Name need not match
  /// the type's own name.
  /// </summary>
  public class FloorFamily
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private FloorType floorType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string name;

    public FloorType floorFamily
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.floorType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.floorType = value;
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.name;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.name = value;
    }
  }
}
